/*
 * Fixes the generic numbered primitive item to float; each constructor passes its value, and
 * optionally the long number, unchanged to the matching base constructor.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPrimitiveBase_T - type float
    /// </summary>
    public class ItemNumberPrimitiveSingle : ItemNumberPrimitiveBase<float>
    {
        public ItemNumberPrimitiveSingle() : base()
        {
        }

        public ItemNumberPrimitiveSingle(float value) : base(value)
        {
        }

        public ItemNumberPrimitiveSingle(float value, long number) : base(value, number)
        {
        }
    }
}
