/*
 * Binds bool cells to the Bol tag, routing each constructor to DataValueMatrix2DBase<bool> with a
 * name and either an array, two sizes or null.
 */
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueMatrix2DBool : DataValueMatrix2DBase<bool>
    {
        #region Constructor
        
        /// <summary>
        /// Null array: values stay null and both sizes 0 until they are set.
        /// </summary>
        public DataValueMatrix2DBool()
            : base(ConstantTypes.EnumDataValueType.Bol, string.Empty, null)
        { }
        public DataValueMatrix2DBool(string name)
            : base(ConstantTypes.EnumDataValueType.Bol, name, null)
        { }
        public DataValueMatrix2DBool(string name, bool[,] values)
            : base(ConstantTypes.EnumDataValueType.Bol, name, values)
        { }
        public DataValueMatrix2DBool(string name, ushort sizeX, ushort sizeY)
            : base(ConstantTypes.EnumDataValueType.Bol, name, sizeX, sizeY)
        { }

        #endregion
    }
}
