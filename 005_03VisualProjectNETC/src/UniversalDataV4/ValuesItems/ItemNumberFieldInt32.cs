/*
 * A concrete numbered item holding an int array; its constructors forward the array and an
 * optional number to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberFieldBase_T - type int
    /// </summary>
    public class ItemNumberFieldInt32 : ItemNumberFieldBase<int>
    {
        public ItemNumberFieldInt32() : base()
        {
        }

        public ItemNumberFieldInt32(int[] values) : base(values)
        {
        }

        public ItemNumberFieldInt32(int[] values, long number) : base(values, number)
        {
        }
    }
}
