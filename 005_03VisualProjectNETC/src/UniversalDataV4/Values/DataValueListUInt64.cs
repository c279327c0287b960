/*
 * Binds ulong items to the U64 tag, forwarding each constructor's name and optional items to
 * DataValueListBase<UInt64>.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListUInt64 : DataValueListBase<UInt64>
    {
        #region Constructor

        public DataValueListUInt64() : base(ConstantTypes.EnumDataValueType.U64, string.Empty)
        { }
        public DataValueListUInt64(string name) : base(ConstantTypes.EnumDataValueType.U64, name)
        { }
        public DataValueListUInt64(string name, List<ulong> values)
            : base(ConstantTypes.EnumDataValueType.U64, name, values)
        { }
        /// <summary>
        /// Explicit UInt64[] rather than params; the items are copied into the list in their given
        /// order.
        /// </summary>
        public DataValueListUInt64(string name, UInt64[] values)
            : base(ConstantTypes.EnumDataValueType.U64, name, values)
        { }

        #endregion
    }
}
