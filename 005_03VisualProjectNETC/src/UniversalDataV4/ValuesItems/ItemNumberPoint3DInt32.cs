/*
 * A concrete numbered 3D item with int coordinates; the constructors forward the three coordinates
 * and an optional number unchanged to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPoint3DBase_T - type int
    /// </summary>
    public class ItemNumberPoint3DInt32 : ItemNumberPoint3DBase<int>
    {
        public ItemNumberPoint3DInt32() : base()
        {
        }

        public ItemNumberPoint3DInt32(int valueX, int valueY, int valueZ) : base(valueX,valueY, valueZ)
        {
        }

        public ItemNumberPoint3DInt32(int valueX, int valueY, int valueZ, long number) : base(valueX,valueY,valueZ, number)
        {
        }
    }
}
