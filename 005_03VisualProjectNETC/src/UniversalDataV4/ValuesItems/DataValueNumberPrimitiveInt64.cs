/*
 * Plain numeric data whose items hold 64-bit integer primitives. I64 goes to
 * DataValueItemsNumberPrimitiveBase, which ORs in ItmsNumPrm, and the list and array constructors
 * fill the inherited list with the given items in order.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// int64プリミティブの数値データ
    /// </summary>
    public class DataValueItemsNumberPrimitiveInt64 : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveInt64>
    {
        #region コンストラクタ

        public DataValueItemsNumberPrimitiveInt64() :
            base(EnumDataValueType.I64)
        { }

        public DataValueItemsNumberPrimitiveInt64(string name) :
            base(EnumDataValueType.I64, name)
        { }

        /// <summary>
        /// The passed list is copied item by item rather than kept, and a null list throws from
        /// AddRange.
        /// </summary>
        public DataValueItemsNumberPrimitiveInt64(string name, List<ItemNumberPrimitiveInt64> items) :
            base(EnumDataValueType.I64, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNumberPrimitiveInt64(string name, ItemNumberPrimitiveInt64[] items) :
                    base(EnumDataValueType.I64, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
