/*
 * A concrete named item holding a bool; every constructor forwards the value and an optional name
 * to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNamePrimitiveBase_T - type bool
    /// </summary>
    public class ItemNamePrimitiveBool : ItemNamePrimitiveBase<bool>
    {
        public ItemNamePrimitiveBool() : base()
        {
        }

        public ItemNamePrimitiveBool(bool value) : base(value)
        {
        }

        public ItemNamePrimitiveBool(bool value, string name) : base(value, name)
        {
        }
    }
}
