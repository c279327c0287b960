/*
 * A concrete named item holding an int; every constructor forwards the value and an optional name
 * to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNamePrimitiveBase_T - type int
    /// </summary>
    public class ItemNamePrimitiveInt32 : ItemNamePrimitiveBase<int>
    {
        public ItemNamePrimitiveInt32() : base()
        {
        }

        public ItemNamePrimitiveInt32(int value) : base(value)
        {
        }

        public ItemNamePrimitiveInt32(int value, string name) : base(value, name)
        {
        }
    }
}
