/*
 * Pairs long elements with the I64 tag, passing it with a name and values, a size or null to
 * DataValueFieldBase<long> from each of four constructors.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldInt64 : DataValueFieldBase<long>
    {
        public DataValueFieldInt64()
            : base(ConstantTypes.EnumDataValueType.I64, string.Empty, null)
        { }
        public DataValueFieldInt64(string name)
            : base(ConstantTypes.EnumDataValueType.I64, name, null)
        { }
        /// <summary>
        /// The caller's array reference is handed to the base unchanged.
        /// </summary>
        public DataValueFieldInt64(string name, long[] values)
            : base(ConstantTypes.EnumDataValueType.I64, name, values)
        { }
        public DataValueFieldInt64(string name, ushort size)
            : base(ConstantTypes.EnumDataValueType.I64, name, size)
        { }
    }
}
