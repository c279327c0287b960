/*
 * Binds sbyte cells to the I8 tag; all four constructors pass a name and an array, two sizes or
 * null to DataValueMatrix2DBase<sbyte>.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueMatrix2DInt8 : DataValueMatrix2DBase<sbyte>
    {
        #region Constructor

        public DataValueMatrix2DInt8()
            : base(ConstantTypes.EnumDataValueType.I8, string.Empty, null)
        { }
        public DataValueMatrix2DInt8(string name)
            : base(ConstantTypes.EnumDataValueType.I8, name, null)
        { }
        public DataValueMatrix2DInt8(string name, sbyte[,] values)
            : base(ConstantTypes.EnumDataValueType.I8, name, values)
        { }
        /// <summary>
        /// Both sizes are ushort, so each axis is capped at 65535.
        /// </summary>
        public DataValueMatrix2DInt8(string name, ushort sizeX, ushort sizeY)
            : base(ConstantTypes.EnumDataValueType.I8, name, sizeX, sizeY)
        { }

        #endregion
    }
}
