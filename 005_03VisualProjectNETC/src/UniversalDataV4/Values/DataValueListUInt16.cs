/*
 * Binds UInt16 items to the U16 tag, passing each constructor's name and optional items to
 * DataValueListBase<UInt16>.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListUInt16 : DataValueListBase<UInt16>
    {
        #region Constructor

        public DataValueListUInt16() : base(ConstantTypes.EnumDataValueType.U16, string.Empty)
        { }
        public DataValueListUInt16(string name) : base(ConstantTypes.EnumDataValueType.U16, name)
        { }
        public DataValueListUInt16(string name, List<ushort> values)
            : base(ConstantTypes.EnumDataValueType.U16, name, values)
        { }
        /// <summary>
        /// Explicit UInt16[] instead of params; items are copied, so the caller keeps its own
        /// array.
        /// </summary>
        public DataValueListUInt16(string name, UInt16[] values)
            : base(ConstantTypes.EnumDataValueType.U16, name, values)
        { }

        #endregion
    }
}
