/*
 * Pairs UInt64 elements with the U64 tag, forwarding it from all four constructors to
 * DataValueFieldBase<UInt64> together with a name and values, size or null.
 */
using System;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldUInt64 : DataValueFieldBase<UInt64>
    {
        public DataValueFieldUInt64()
            : base(ConstantTypes.EnumDataValueType.U64, string.Empty, null)
        { }
        public DataValueFieldUInt64(string name)
            : base(ConstantTypes.EnumDataValueType.U64, name, null)
        { }
        public DataValueFieldUInt64(string name, UInt64[] values)
            : base(ConstantTypes.EnumDataValueType.U64, name, values)
        { }
        /// <summary>
        /// The size is limited to 65535 by its ushort type.
        /// </summary>
        public DataValueFieldUInt64(string name, ushort size)
            : base(ConstantTypes.EnumDataValueType.U64, name, size)
        { }
    }
}
