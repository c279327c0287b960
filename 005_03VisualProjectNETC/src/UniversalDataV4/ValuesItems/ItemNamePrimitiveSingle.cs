/*
 * Fixes the generic named primitive item to float; each constructor passes its value, and
 * optionally a name, unchanged to the matching base constructor.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNamePrimitiveBase_T - type float
    /// </summary>
    public class ItemNamePrimitiveSingle : ItemNamePrimitiveBase<float>
    {
        public ItemNamePrimitiveSingle() : base()
        {
        }

        public ItemNamePrimitiveSingle(float value) : base(value)
        {
        }

        public ItemNamePrimitiveSingle(float value, string name) : base(value, name)
        {
        }
    }
}
