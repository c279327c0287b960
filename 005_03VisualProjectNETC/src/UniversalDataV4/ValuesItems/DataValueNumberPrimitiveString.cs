/*
 * Plain numeric data whose items hold string primitives, tagged Str and then flagged ItmsNumPrm by
 * DataValueItemsNumberPrimitiveBase. The list and array constructor forms append the supplied
 * items to the inherited list, in order.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// textプリミティブの数値データ
    /// </summary>
    public class DataValueItemsNumberPrimitiveString : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveString>
    {
        #region コンストラクタ

        public DataValueItemsNumberPrimitiveString() :
            base(EnumDataValueType.Str)
        { }

        public DataValueItemsNumberPrimitiveString(string name) :
            base(EnumDataValueType.Str, name)
        { }

        /// <summary>
        /// The items are added one by one, so after construction this object does not hold the
        /// caller's list itself.
        /// </summary>
        public DataValueItemsNumberPrimitiveString(string name, List<ItemNumberPrimitiveString> items) :
            base(EnumDataValueType.Str, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNumberPrimitiveString(string name, ItemNumberPrimitiveString[] items) :
                    base(EnumDataValueType.Str, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
