/*
 * 3D point data whose items are ItemNumberPoint3DByte; constructors pass Byt, which
 * DataValueItemsNumberPoint3DBase combines with ItmsNumPnt3D. Given a list or array, they then add
 * its items to the inherited list in order.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// byteプリミティブの位置ペアデータ
    /// </summary>
    public class DataValueItemsNumberPoint3DByte : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DByte>
    {
        #region コンストラクタ

        public DataValueItemsNumberPoint3DByte() :
            base(EnumDataValueType.Byt)
        { }

        public DataValueItemsNumberPoint3DByte(string name) :
            base(EnumDataValueType.Byt, name)
        { }

        /// <summary>
        /// Items are appended to the field rather than the list being adopted, so later changes to
        /// the argument do not show here.
        /// </summary>
        public DataValueItemsNumberPoint3DByte(string name, List<ItemNumberPoint3DByte> values) :
            base(EnumDataValueType.Byt, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsNumberPoint3DByte(string name, ItemNumberPoint3DByte[] values) :
                    base(EnumDataValueType.Byt, name)
        {
            this.values.AddRange(values);
        }
        #endregion


    }
}
