/*
 * Pairs UInt32 elements with the U32 tag; each of four constructors hands that tag, a name and
 * values, a size or null to DataValueFieldBase<UInt32>.
 */
using System;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldUInt32 : DataValueFieldBase<UInt32>
    {
        /// <summary>
        /// Empty name and null values; null handling belongs to the base.
        /// </summary>
        public DataValueFieldUInt32() : base(ConstantTypes.EnumDataValueType.U32, string.Empty, null)
        { }
        public DataValueFieldUInt32(string name) : base(ConstantTypes.EnumDataValueType.U32, name, null)
        { }
        public DataValueFieldUInt32(string name, UInt32[] values) : base(ConstantTypes.EnumDataValueType.U32, name, values)
        { }
        public DataValueFieldUInt32(string name, ushort size) : base(ConstantTypes.EnumDataValueType.U32, name, size)
        { }
    }
}
