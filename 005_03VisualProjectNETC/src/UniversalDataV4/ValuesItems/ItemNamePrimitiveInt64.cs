/*
 * A concrete named item holding a long; every constructor forwards the value and an optional name
 * to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNamePrimitiveBase_T - type long
    /// </summary>
    public class ItemNamePrimitiveInt64 : ItemNamePrimitiveBase<long>
    {
        public ItemNamePrimitiveInt64() : base()
        {
        }

        public ItemNamePrimitiveInt64(long value) : base(value)
        {
        }

        public ItemNamePrimitiveInt64(long value, string name) : base(value, name)
        {
        }
    }
}
