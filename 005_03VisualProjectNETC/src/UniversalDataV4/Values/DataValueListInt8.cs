/*
 * Binds sbyte items, -128 to 127, to the I8 tag, forwarding name and optional items to
 * DataValueListBase<sbyte>.
 */
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListInt8 : DataValueListBase<sbyte>
    {
        #region Constructor

        public DataValueListInt8() : base(ConstantTypes.EnumDataValueType.I8, string.Empty)
        { }
        public DataValueListInt8(string name) : base(ConstantTypes.EnumDataValueType.I8, name)
        { }
        public DataValueListInt8(string name, List<sbyte> values)
            : base(ConstantTypes.EnumDataValueType.I8, name, values)
        { }
        /// <summary>
        /// Plain array parameter, no params; a null array makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        public DataValueListInt8(string name, sbyte[] values)
            : base(ConstantTypes.EnumDataValueType.I8, name, values)
        { }

        #endregion
    }
}
