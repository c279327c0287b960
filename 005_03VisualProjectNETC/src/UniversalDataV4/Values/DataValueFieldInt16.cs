/*
 * Pairs Int16 elements with the I16 tag; every constructor forwards that tag, a name and its
 * values, size or null to DataValueFieldBase<Int16>.
 */
using System;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldInt16 : DataValueFieldBase<Int16>
    {
        public DataValueFieldInt16()
            : base(ConstantTypes.EnumDataValueType.I16, string.Empty, null)
        { }
        public DataValueFieldInt16(string name)
            : base(ConstantTypes.EnumDataValueType.I16, name, null)
        { }
        public DataValueFieldInt16(string name, Int16[] values)
            : base(ConstantTypes.EnumDataValueType.I16, name, values)
        { }
        /// <summary>
        /// The size is typed ushort, so it can't exceed 65535.
        /// </summary>
        public DataValueFieldInt16(string name, ushort size)
        : base(ConstantTypes.EnumDataValueType.I16, name, size)
        { }
    }
}
