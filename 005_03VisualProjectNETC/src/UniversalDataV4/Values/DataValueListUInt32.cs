/*
 * Binds uint items to the U32 tag; every constructor forwards a name and optional items to
 * DataValueListBase<UInt32>.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListUInt32 : DataValueListBase<UInt32>
    {
        #region Constructor

        public DataValueListUInt32() : base(ConstantTypes.EnumDataValueType.U32, string.Empty)
        { }
        public DataValueListUInt32(string name) : base(ConstantTypes.EnumDataValueType.U32, name)
        { }
        public DataValueListUInt32(string name, List<uint> values)
            : base(ConstantTypes.EnumDataValueType.U32, name, values)
        { }
        /// <summary>
        /// Array, not params; the items are copied and a null array makes AddRange throw
        /// ArgumentNullException.
        /// </summary>
        public DataValueListUInt32(string name, UInt32[] values)
            : base(ConstantTypes.EnumDataValueType.U32, name, values)
        { }

        #endregion
    }
}
