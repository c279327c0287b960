/*
 * A concrete numbered item holding a string; every constructor forwards the value and an optional
 * number to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPrimitiveBase_T - type string
    /// </summary>
    public class ItemNumberPrimitiveString : ItemNumberPrimitiveBase<string>
    {
        public ItemNumberPrimitiveString() : base()
        {
        }

        public ItemNumberPrimitiveString(string value) : base(value)
        {
        }

        public ItemNumberPrimitiveString(string value, long number) : base(value, number)
        {
        }
    }
}
