/*
 * Binds string items to the Str tag and forwards each constructor's name and optional items to
 * DataValueListBase<string>.
 */
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListString : DataValueListBase<string>
    {
        #region Constructor

        public DataValueListString() : base(ConstantTypes.EnumDataValueType.Str, string.Empty)
        { }
        public DataValueListString(string name) : base(ConstantTypes.EnumDataValueType.Str, name)
        { }
        public DataValueListString(string name, List<string> values)
            : base(ConstantTypes.EnumDataValueType.Str, name, values)
        { }
        /// <summary>
        /// The first string is always the name: ("a", "b", "c") gives name a and items b, c.
        /// </summary>
        public DataValueListString(string name, params string[] values)
            : base(ConstantTypes.EnumDataValueType.Str, name, values)
        { }

        #endregion
    }
}
