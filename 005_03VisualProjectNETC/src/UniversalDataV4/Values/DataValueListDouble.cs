/*
 * Binds double items to the Dbl tag; every constructor forwards its name and any items to
 * DataValueListBase<Double>.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListDouble : DataValueListBase<Double>
    {
        #region Constructor

        public DataValueListDouble() : base(ConstantTypes.EnumDataValueType.Dbl, string.Empty)
        { }
        public DataValueListDouble(string name) : base(ConstantTypes.EnumDataValueType.Dbl, name)
        { }
        public DataValueListDouble(string name, List<double> values)
            : base(ConstantTypes.EnumDataValueType.Dbl, name, values)
        { }
        /// <summary>
        /// params form: ("x", 1.5, 2.0) stores name x with items 1.5 and 2.0, in that order.
        /// </summary>
        public DataValueListDouble(string name, params double[] values)
            : base(ConstantTypes.EnumDataValueType.Dbl, name, values)
        { }

        #endregion
    }
}
