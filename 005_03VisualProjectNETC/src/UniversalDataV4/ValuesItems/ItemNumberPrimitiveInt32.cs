/*
 * A concrete numbered item holding an int; every constructor forwards the value and an optional
 * number to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPrimitiveBase_T - type int
    /// </summary>
    public class ItemNumberPrimitiveInt32 : ItemNumberPrimitiveBase<int>
    {
        public ItemNumberPrimitiveInt32() : base()
        {
        }

        public ItemNumberPrimitiveInt32(int value) : base(value)
        {
        }

        public ItemNumberPrimitiveInt32(int value, long number) : base(value, number)
        {
        }
    }
}
