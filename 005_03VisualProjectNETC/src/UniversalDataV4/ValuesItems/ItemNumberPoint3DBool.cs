/*
 * A concrete numbered 3D item with bool coordinates; ValueAsDouble therefore yields 1 or 0 per
 * axis, and the constructors only forward.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPoint3DBase_T - type bool
    /// </summary>
    public class ItemNumberPoint3DBool : ItemNumberPoint3DBase<bool>
    {
        public ItemNumberPoint3DBool() : base()
        {
        }

        public ItemNumberPoint3DBool(bool valueX, bool valueY, bool valueZ) : base(valueX,valueY, valueZ)
        {
        }

        public ItemNumberPoint3DBool(bool valueX, bool valueY, bool valueZ, long number) : base(valueX, valueY, valueZ, number)
        {
        }
    }
}
