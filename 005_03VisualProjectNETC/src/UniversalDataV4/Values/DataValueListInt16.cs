/*
 * Binds Int16 items to the I16 tag, forwarding each constructor's name and optional items to
 * DataValueListBase<Int16>.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListInt16 : DataValueListBase<Int16>
    {
        #region Constructor

        public DataValueListInt16() : base(ConstantTypes.EnumDataValueType.I16, string.Empty)
        { }
        public DataValueListInt16(string name) : base(ConstantTypes.EnumDataValueType.I16, name)
        { }
        public DataValueListInt16(string name, List<short> values)
            : base(ConstantTypes.EnumDataValueType.I16, name, values)
        { }
        /// <summary>
        /// Takes a plain array, not params, so items must be passed as an Int16[]; they are copied
        /// into the list.
        /// </summary>
        public DataValueListInt16(string name, Int16[] values)
            : base(ConstantTypes.EnumDataValueType.I16, name, values)
        { }

        #endregion
    }
}
