/*
 * Binds byte items to the Byt tag, handing a name and optional items from each constructor to
 * DataValueListBase<byte>.
 */
using System.Collections.Generic;
using UniversalDataV4.Constants;

namespace UniversalDataV4.Values
{
    public class DataValueListByte : DataValueListBase<byte>
    {
        #region Constructor

        public DataValueListByte() : base(ConstantTypes.EnumDataValueType.Byt, string.Empty)
        { }
        public DataValueListByte(string name) : base(ConstantTypes.EnumDataValueType.Byt, name)
        { }
        public DataValueListByte(string name, List<byte> values)
            : base(ConstantTypes.EnumDataValueType.Byt, name, values)
        { }
        /// <summary>
        /// params lets the bytes follow the name inline; passing null for the array makes AddRange
        /// throw ArgumentNullException.
        /// </summary>
        public DataValueListByte(string name, params byte[] values)
            : base(ConstantTypes.EnumDataValueType.Byt, name, values)
        { }

        #endregion
    }
}
