/*
 * A concrete named item holding a byte; every constructor forwards the value and an optional name
 * to the generic base.
 */
namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Extends: ItemNamePrimitiveBase_T - type byte
    /// </summary>
    public class ItemNamePrimitiveByte : ItemNamePrimitiveBase<byte>
    {
        public ItemNamePrimitiveByte() : base()
        {
        }

        public ItemNamePrimitiveByte(byte value) : base(value)
        {
        }

        public ItemNamePrimitiveByte(byte value, string name) : base(value, name)
        {
        }
    }
}
