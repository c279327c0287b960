/*
 * Binds bool items to the Bol tag and passes each constructor's name and items on to
 * DataValueListBase<bool>.
 */
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListBool : DataValueListBase<bool>
    {
        #region Constructor

        public DataValueListBool() : base(ConstantTypes.EnumDataValueType.Bol, string.Empty)
        { }
        public DataValueListBool(string name) : base(ConstantTypes.EnumDataValueType.Bol, name)
        { }
        public DataValueListBool(string name, List<bool> values)
            : base(ConstantTypes.EnumDataValueType.Bol, name, values)
        { }
        /// <summary>
        /// With params, DataValueListBool("a", true, false) gives name a and items true, false; a
        /// name alone picks the name-only overload.
        /// </summary>
        public DataValueListBool(string name, params bool[] values)
            : base(ConstantTypes.EnumDataValueType.Bol, name, values)
        { }

        #endregion
    }
}
