/*
 * Fixes the generic numbered 3D point item to float; the constructors add nothing of their own and
 * pass the X, Y and Z values, and optionally the long number, to the base constructor.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPoint3DBase_T - type float
    /// </summary>
    public class ItemNumberPoint3DSingle : ItemNumberPoint3DBase<float>
    {
        public ItemNumberPoint3DSingle() : base()
        {
        }

        public ItemNumberPoint3DSingle(float valueX, float valueY, float valueZ) : base(valueX, valueY, valueZ)
        {
        }

        public ItemNumberPoint3DSingle(float valueX, float valueY, float valueZ, long number) : base(valueX, valueY, valueZ, number)
        {
        }
    }
}
