/*
 * A concrete numbered 3D item with long coordinates; the constructors forward the three
 * coordinates and an optional number unchanged to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPoint3DBase_T - type long
    /// </summary>
    public class ItemNumberPoint3DInt64 : ItemNumberPoint3DBase<long>
    {
        public ItemNumberPoint3DInt64() : base()
        {
        }

        public ItemNumberPoint3DInt64(long valueX, long valueY, long valueZ) : base(valueX,valueY, valueZ)
        {
        }

        public ItemNumberPoint3DInt64(long valueX, long valueY, long valueZ, long number) : base(valueX,valueY,valueZ, number)
        {
        }
    }
}
