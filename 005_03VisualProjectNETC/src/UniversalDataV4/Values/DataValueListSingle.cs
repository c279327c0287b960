/*
 * Binds float items to the Sgl tag; each constructor hands its name and optional items to
 * DataValueListBase<Single>.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListSingle : DataValueListBase<Single>
    {
        #region Constructor

        public DataValueListSingle() : base(ConstantTypes.EnumDataValueType.Sgl, string.Empty)
        { }
        public DataValueListSingle(string name) : base(ConstantTypes.EnumDataValueType.Sgl, name)
        { }
        public DataValueListSingle(string name, List<float> values)
            : base(ConstantTypes.EnumDataValueType.Sgl, name, values)
        { }
        /// <summary>
        /// Takes an explicit float[] rather than params; its items are copied into the list in
        /// order.
        /// </summary>
        public DataValueListSingle(string name, float[] values)
            : base(ConstantTypes.EnumDataValueType.Sgl, name, values)
        { }

        #endregion
    }
}
