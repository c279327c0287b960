/*
 * Binds Int32 cells to the I32 tag; every constructor passes a name and an array, two sizes or
 * null to DataValueMatrix2DBase<Int32>.
 */
using System;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueMatrix2DInt32 : DataValueMatrix2DBase<Int32>
    {
        #region Constructor
        
        public DataValueMatrix2DInt32()
            : base(ConstantTypes.EnumDataValueType.I32, string.Empty, null)
        { }
        public DataValueMatrix2DInt32(string name)
            : base(ConstantTypes.EnumDataValueType.I32, name, null)
        { }
        /// <summary>
        /// An int[3,4] sets SizeX 3 and SizeY 4 from its first and second dimensions.
        /// </summary>
        public DataValueMatrix2DInt32(string name, Int32[,] values)
            : base(ConstantTypes.EnumDataValueType.I32, name, values)
        { }
        public DataValueMatrix2DInt32(string name, ushort sizeX, ushort sizeY)
            : base(ConstantTypes.EnumDataValueType.I32, name, sizeX, sizeY)
        { }

        #endregion
    }
}
