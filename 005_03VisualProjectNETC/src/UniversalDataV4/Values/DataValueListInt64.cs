/*
 * Binds long items to the I64 tag and forwards a name and optional items from each constructor to
 * DataValueListBase<Int64>.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListInt64 : DataValueListBase<Int64>
    {
        #region Constructor

        public DataValueListInt64() : base(ConstantTypes.EnumDataValueType.I64, string.Empty)
        { }
        public DataValueListInt64(string name) : base(ConstantTypes.EnumDataValueType.I64, name)
        { }
        public DataValueListInt64(string name, List<long> values)
            : base(ConstantTypes.EnumDataValueType.I64, name, values)
        { }
        /// <summary>
        /// Items are copied via AddRange, so later edits to the caller's array are not seen.
        /// </summary>
        public DataValueListInt64(string name, params long[] values)
            : base(ConstantTypes.EnumDataValueType.I64, name, values)
        { }

        #endregion
    }
}
