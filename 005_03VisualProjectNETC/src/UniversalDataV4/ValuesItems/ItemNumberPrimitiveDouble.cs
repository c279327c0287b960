/*
 * A concrete numbered item holding a double; every constructor forwards the value and an optional
 * number to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPrimitiveBase_T - type double
    /// </summary>
    public class ItemNumberPrimitiveDouble : ItemNumberPrimitiveBase<double>
    {
        public ItemNumberPrimitiveDouble() : base()
        {
        }

        public ItemNumberPrimitiveDouble(double value) : base(value)
        {
        }

        public ItemNumberPrimitiveDouble(double value, long number) : base(value, number)
        {
        }
    }
}
