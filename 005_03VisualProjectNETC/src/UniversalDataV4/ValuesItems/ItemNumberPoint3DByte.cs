/*
 * A concrete numbered 3D item with byte coordinates, each in the range 0 to 255; the constructors
 * forward the coordinates and an optional number.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPoint3DBase_T - type byte
    /// </summary>
    public class ItemNumberPoint3DByte : ItemNumberPoint3DBase<byte>
    {
        public ItemNumberPoint3DByte() : base()
        {
        }

        public ItemNumberPoint3DByte(byte valueX, byte valueY, byte valueZ) : base(valueX,valueY, valueZ)
        {
        }

        public ItemNumberPoint3DByte(byte valueX, byte valueY, byte valueZ, long number) : base(valueX,valueY,valueZ, number)
        {
        }
    }
}
