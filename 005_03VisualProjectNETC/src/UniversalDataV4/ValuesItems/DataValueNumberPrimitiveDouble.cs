/*
 * Plain numeric data whose items hold double primitives. Dbl is passed to
 * DataValueItemsNumberPrimitiveBase, which combines it with ItmsNumPrm, and the list and array
 * forms add the given items to the inherited list.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Doubleプリミティブの数値データ
    /// </summary>
    public class DataValueItemsNumberPrimitiveDouble : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveDouble>
    {
        #region コンストラクタ

        public DataValueItemsNumberPrimitiveDouble() :
            base(EnumDataValueType.Dbl)
        { }

        public DataValueItemsNumberPrimitiveDouble(string name) :
            base(EnumDataValueType.Dbl, name)
        { }

        /// <summary>
        /// Only item references are copied, so the caller's list object is not shared with this
        /// instance.
        /// </summary>
        public DataValueItemsNumberPrimitiveDouble(string name, List<ItemNumberPrimitiveDouble> items) :
            base(EnumDataValueType.Dbl, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNumberPrimitiveDouble(string name, ItemNumberPrimitiveDouble[] items) :
                    base(EnumDataValueType.Dbl, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
