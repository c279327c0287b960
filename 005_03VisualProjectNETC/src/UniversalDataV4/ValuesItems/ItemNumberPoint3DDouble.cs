/*
 * A concrete numbered 3D item with double coordinates; the constructors forward the three
 * coordinates and an optional number unchanged to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPoint3DBase_T - type double
    /// </summary>
    public class ItemNumberPoint3DDouble : ItemNumberPoint3DBase<double>
    {
        public ItemNumberPoint3DDouble() : base()
        {
        }

        public ItemNumberPoint3DDouble(double valueX, double valueY, double valueZ) : base(valueX,valueY, valueZ)
        {
        }

        public ItemNumberPoint3DDouble(double valueX, double valueY, double valueZ, long number) : base(valueX,valueY,valueZ, number)
        {
        }
    }
}
