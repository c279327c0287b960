/*
 * Named data whose items hold 64-bit integer primitives. The type I64 goes to
 * DataValueItemsNamePrimitiveBase, which ORs in ItmsNamPrm, and the list and array constructors
 * fill the inherited list with the given items in order.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// int64プリミティブの名前付きデータ
    /// </summary>
    public class DataValueItemsNamePrimitiveInt64 : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveInt64>
    {
        #region コンストラクタ

        public DataValueItemsNamePrimitiveInt64() :
            base(EnumDataValueType.I64)
        { }

        public DataValueItemsNamePrimitiveInt64(string name) :
            base(EnumDataValueType.I64, name)
        { }

        /// <summary>
        /// The passed list is copied item by item rather than kept, and a null list throws from
        /// AddRange.
        /// </summary>
        public DataValueItemsNamePrimitiveInt64(string name, System.Collections.Generic.List<ItemNamePrimitiveInt64> items) :
            base(EnumDataValueType.I64, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNamePrimitiveInt64(string name, ItemNamePrimitiveInt64[] items) :
                    base(EnumDataValueType.I64, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
