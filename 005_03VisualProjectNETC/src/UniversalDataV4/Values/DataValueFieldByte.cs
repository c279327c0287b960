/*
 * Byte array field value: the type is fixed to Byt, the base adds Fld, and name, array or size
 * pass through unchanged.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldByte : DataValueFieldBase<byte>
    {
        /// <summary>
        /// Starts with no array, so ValueCount is 0 until Values or CreateField supplies one.
        /// </summary>
        public DataValueFieldByte() : base(ConstantTypes.EnumDataValueType.Byt, string.Empty, (byte[])null) { }

        public DataValueFieldByte(string name) : base(ConstantTypes.EnumDataValueType.Byt, name, (byte[])null) { }

        public DataValueFieldByte(string name, byte[] values) : base(ConstantTypes.EnumDataValueType.Byt, name, values) { }

        public DataValueFieldByte(string name, ushort size) : base(ConstantTypes.EnumDataValueType.Byt, name, size) { }
    }
}
