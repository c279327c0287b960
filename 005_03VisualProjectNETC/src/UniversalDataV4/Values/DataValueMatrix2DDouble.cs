/*
 * Binds Double cells to the Dbl tag, forwarding a name with an array, two sizes or null from each
 * constructor to DataValueMatrix2DBase<Double>.
 */
using System;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueMatrix2DDouble : DataValueMatrix2DBase<Double>
    {
        #region Constructor
        
        public DataValueMatrix2DDouble()
            : base(ConstantTypes.EnumDataValueType.Dbl, string.Empty, null)
        { }
        public DataValueMatrix2DDouble(string name)
            : base(ConstantTypes.EnumDataValueType.Dbl, name, null)
        { }
        public DataValueMatrix2DDouble(string name, Double[,] values)
            : base(ConstantTypes.EnumDataValueType.Dbl, name, values)
        { }
        /// <summary>
        /// Allocates a sizeX by sizeY array of zeros; for example 3 and 2 give six cells.
        /// </summary>
        public DataValueMatrix2DDouble(string name, ushort sizeX, ushort sizeY)
            : base(ConstantTypes.EnumDataValueType.Dbl, name, sizeX, sizeY)
        { }

        #endregion
    }
}
