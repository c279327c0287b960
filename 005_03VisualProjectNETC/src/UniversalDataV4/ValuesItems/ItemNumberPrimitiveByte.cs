/*
 * A concrete numbered item holding a byte; every constructor forwards the value and an optional
 * number to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNumberPrimitiveBase_T - type byte
    /// </summary>
    public class ItemNumberPrimitiveByte : ItemNumberPrimitiveBase<byte>
    {
        public ItemNumberPrimitiveByte() : base()
        {
        }

        public ItemNumberPrimitiveByte(byte value) : base(value)
        {
        }

        public ItemNumberPrimitiveByte(byte value, long number) : base(value, number)
        {
        }
    }
}
