/*
 * Binds int items to the I32 tag; all four constructors hand a name and optional items to
 * DataValueListBase<Int32>.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListInt32 : DataValueListBase<Int32>
    {
        #region Constructor

        public DataValueListInt32() : base(ConstantTypes.EnumDataValueType.I32, string.Empty)
        { }
        public DataValueListInt32(string name) : base(ConstantTypes.EnumDataValueType.I32, name)
        { }
        public DataValueListInt32(string name, List<int> values)
            : base(ConstantTypes.EnumDataValueType.I32, name, values)
        { }
        /// <summary>
        /// params form: ("n", 4, 7) yields name n and items 4, 7; the array is copied, not kept.
        /// </summary>
        public DataValueListInt32(string name, params int[] values)
            : base(ConstantTypes.EnumDataValueType.I32, name, values)
        { }

        #endregion
    }
}
