/*
 * A concrete numbered item holding a bool; every constructor forwards the value and an optional
 * number to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPrimitiveBase_T - type bool
    /// </summary>
    public class ItemNumberPrimitiveBool : ItemNumberPrimitiveBase<bool>
    {
        public ItemNumberPrimitiveBool() : base()
        {
        }

        public ItemNumberPrimitiveBool(bool value) : base(value)
        {
        }

        public ItemNumberPrimitiveBool(bool value, long number) : base(value, number)
        {
        }
    }
}
