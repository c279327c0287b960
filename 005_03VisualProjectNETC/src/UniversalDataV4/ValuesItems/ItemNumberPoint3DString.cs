/*
 * A concrete numbered 3D item with string coordinates; ValueAsDouble parses them, so a coordinate
 * that is not a number makes that call throw FormatException.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPoint3DBase_T - type string
    /// </summary>
    public class ItemNumberPoint3DString : ItemNumberPoint3DBase<string>
    {
        public ItemNumberPoint3DString() : base()
        {
        }

        public ItemNumberPoint3DString(string valueX, string valueY, string valueZ) : base(valueX,valueY,valueZ)
        {
        }

        public ItemNumberPoint3DString(string valueX, string valueY, string valueZ, long number) : base(valueX,valueY,valueZ, number)
        {
        }
    }
}
