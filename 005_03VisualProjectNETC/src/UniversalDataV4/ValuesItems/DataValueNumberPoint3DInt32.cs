/*
 * 3D point data whose items are ItemNumberPoint3DInt32; I32 is passed up and
 * DataValueItemsNumberPoint3DBase ORs in ItmsNumPnt3D. The list and array forms then append the
 * items they are given, order kept.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// int32プリミティブの位置ペアデータ
    /// </summary>
    public class DataValueItemsNumberPoint3DInt32 : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DInt32>
    {
        #region コンストラクタ

        public DataValueItemsNumberPoint3DInt32() :
            base(EnumDataValueType.I32)
        { }

        public DataValueItemsNumberPoint3DInt32(string name) :
            base(EnumDataValueType.I32, name)
        { }

        /// <summary>
        /// Copying the items in, rather than keeping the argument, leaves the caller free to change
        /// its own list afterwards.
        /// </summary>
        public DataValueItemsNumberPoint3DInt32(string name, System.Collections.Generic.List<ItemNumberPoint3DInt32> values) :
            base(EnumDataValueType.I32, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsNumberPoint3DInt32(string name, ItemNumberPoint3DInt32[] values) :
                    base(EnumDataValueType.I32, name)
        {
            this.values.AddRange(values);
        }
        #endregion


    }
}
