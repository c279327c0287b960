/*
 * Pairs sbyte elements, signed from -128 to 127, with the I8 tag; each of four constructors
 * forwards that tag to DataValueFieldBase<sbyte>.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldInt8 : DataValueFieldBase<sbyte>
    {

        /// <summary>
        /// Empty name and null values; handling of null is left to the base.
        /// </summary>
        public DataValueFieldInt8()
            : base(ConstantTypes.EnumDataValueType.I8, string.Empty, null)
        { }
        public DataValueFieldInt8(string name)
            : base(ConstantTypes.EnumDataValueType.I8, name, null)
        { }
        public DataValueFieldInt8(string name, sbyte[] values)
            : base(ConstantTypes.EnumDataValueType.I8, name, values)
        { }
        public DataValueFieldInt8(string name, ushort size)
            : base(ConstantTypes.EnumDataValueType.I8, name, size)
        { }
    }
}
