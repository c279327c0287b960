/*
 * Pairs float elements with the Sgl tag and forwards a name plus values, a size or null to
 * DataValueFieldBase<float> from all four constructors.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldSingle : DataValueFieldBase<float>
    {
        public DataValueFieldSingle() : base(ConstantTypes.EnumDataValueType.Sgl, string.Empty, null)
        { }
        public DataValueFieldSingle(string name) : base(ConstantTypes.EnumDataValueType.Sgl, name, null)
        { }
        public DataValueFieldSingle(string name, float[] values) : base(ConstantTypes.EnumDataValueType.Sgl, name, values)
        { }
        /// <summary>
        /// Size as ushort caps it at 65535.
        /// </summary>
        public DataValueFieldSingle(string name, ushort size) : base(ConstantTypes.EnumDataValueType.Sgl, name, size)
        { }
    }
}
