/*
 * Pairs UInt16 elements with the U16 tag and routes each of the four constructors to
 * DataValueFieldBase<UInt16> with a name and values, size or null.
 */
using System;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldUInt16 : DataValueFieldBase<UInt16>
    {
        public DataValueFieldUInt16()
            : base(ConstantTypes.EnumDataValueType.U16, string.Empty, null)
        { }
        public DataValueFieldUInt16(string name)
            : base(ConstantTypes.EnumDataValueType.U16, name, null)
        { }
        public DataValueFieldUInt16(string name, UInt16[] values)
            : base(ConstantTypes.EnumDataValueType.U16, name, values)
        { }
        /// <summary>
        /// The size and the elements share the ushort type; only the array overload takes element
        /// values.
        /// </summary>
        public DataValueFieldUInt16(string name, ushort size)
            : base(ConstantTypes.EnumDataValueType.U16, name, size)
        { }
    }
}
