/*
 * Pairs string elements with the Str tag; all four constructors pass that tag, a name and values,
 * a size or null to DataValueFieldBase<string>.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueFieldString : DataValueFieldBase<string>
    {
        public DataValueFieldString()
            : base(ConstantTypes.EnumDataValueType.Str, string.Empty, null)
        { }
        public DataValueFieldString(string name)
            : base(ConstantTypes.EnumDataValueType.Str, name, null)
        { }
        /// <summary>
        /// A null array passed here reaches the base as null, the same as in the name-only form.
        /// </summary>
        public DataValueFieldString(string name, string[] values)
        : base(ConstantTypes.EnumDataValueType.Str, name, values)
        { }
        public DataValueFieldString(string name, ushort size)
            : base(ConstantTypes.EnumDataValueType.Str, name, size)
        { }
    }
}
