/*
 * 3D point data whose items are ItemNumberPoint3DInt64, marked I64 before
 * DataValueItemsNumberPoint3DBase adds ItmsNumPnt3D. With a list or array the constructors append
 * those items, in order, to the inherited list.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// int64プリミティブの位置ペアデータ
    /// </summary>
    public class DataValueItemsNumberPoint3DInt64 : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DInt64>
    {
        #region コンストラクタ

        public DataValueItemsNumberPoint3DInt64() :
            base(EnumDataValueType.I64)
        { }

        public DataValueItemsNumberPoint3DInt64(string name) :
            base(EnumDataValueType.I64, name)
        { }

        /// <summary>
        /// The parameter named values hides the field, so this.values is required to reach the
        /// inherited list; only item references are copied.
        /// </summary>
        public DataValueItemsNumberPoint3DInt64(string name,
            System.Collections.Generic.List<ItemNumberPoint3DInt64> values) :
            base(EnumDataValueType.I64, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsNumberPoint3DInt64(string name, ItemNumberPoint3DInt64[] values) :
                    base(EnumDataValueType.I64, name)
        {
            this.values.AddRange(values);
        }
        #endregion


    }
}
