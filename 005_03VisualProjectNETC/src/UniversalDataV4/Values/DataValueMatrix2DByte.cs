/*
 * Binds byte cells to the Byt tag; each constructor hands a name and an array, two sizes or null
 * to DataValueMatrix2DBase<byte>.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueMatrix2DByte : DataValueMatrix2DBase<byte>
    {
        #region Constructor
        
        public DataValueMatrix2DByte()
            : base(ConstantTypes.EnumDataValueType.Byt, string.Empty, null)
        { }
        public DataValueMatrix2DByte(string name)
            : base(ConstantTypes.EnumDataValueType.Byt, name, null)
        { }
        /// <summary>
        /// The array is kept by reference and its lengths become SizeX and SizeY.
        /// </summary>
        public DataValueMatrix2DByte(string name, byte[,] values)
            : base(ConstantTypes.EnumDataValueType.Byt, name, values)
        { }
        public DataValueMatrix2DByte(string name, ushort sizeX, ushort sizeY)
            : base(ConstantTypes.EnumDataValueType.Byt, name, sizeX, sizeY)
        { }

        #endregion
    }
}
