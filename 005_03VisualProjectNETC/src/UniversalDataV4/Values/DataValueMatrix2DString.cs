/*
 * Binds string cells to the Str tag, forwarding a name and an array, two sizes or null from each
 * constructor to DataValueMatrix2DBase<string>.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{

    public class DataValueMatrix2DString : DataValueMatrix2DBase<string>
    {
        #region Constructor
        
        public DataValueMatrix2DString()
            : base(ConstantTypes.EnumDataValueType.Str, string.Empty, null)
        { }
        public DataValueMatrix2DString(string name)
            : base(ConstantTypes.EnumDataValueType.Str, name, null)
        { }
        public DataValueMatrix2DString(string name, string[,] values)
            : base(ConstantTypes.EnumDataValueType.Str, name, values)
        { }
        /// <summary>
        /// Cells start as null strings when allocated by size.
        /// </summary>
        public DataValueMatrix2DString(string name, ushort sizeX, ushort sizeY)
            : base(ConstantTypes.EnumDataValueType.Str, name, sizeX, sizeY)
        { }

        #endregion
    }
}
