/*
 * Binds Int64 cells to the I64 tag, handing each constructor's name and array, sizes or null on to
 * DataValueMatrix2DBase<Int64>.
 */
using System;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueMatrix2DInt64 : DataValueMatrix2DBase<Int64>
    {
        #region Constructor
        
        public DataValueMatrix2DInt64()
            : base(ConstantTypes.EnumDataValueType.I64, string.Empty, null)
        { }
        /// <summary>
        /// Name-only form: null array, so the sizes stay 0 until set; each size is a ushort.
        /// </summary>
        public DataValueMatrix2DInt64(string name)
            : base(ConstantTypes.EnumDataValueType.I64, name, null)
        { }
        public DataValueMatrix2DInt64(string name, Int64[,] values)
            : base(ConstantTypes.EnumDataValueType.I64, name, values)
        { }
        public DataValueMatrix2DInt64(string name, ushort sizeX, ushort sizeY)
            : base(ConstantTypes.EnumDataValueType.I64, name, sizeX, sizeY)
        { }

        #endregion
    }
}
