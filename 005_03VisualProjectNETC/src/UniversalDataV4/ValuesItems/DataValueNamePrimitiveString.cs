/*
 * Named data whose items hold string primitives, tagged Str and then flagged ItmsNamPrm by
 * DataValueItemsNamePrimitiveBase. The list and array forms of the constructor append the supplied
 * items to the inherited list, in order.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// textプリミティブの名前付きデータ
    /// </summary>
    public class DataValueItemsNamePrimitiveString : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveString>
    {
        #region コンストラクタ

        public DataValueItemsNamePrimitiveString() :
            base(EnumDataValueType.Str)
        { }

        public DataValueItemsNamePrimitiveString(string name) :
            base(EnumDataValueType.Str, name)
        { }

        /// <summary>
        /// The items are added one by one, so after construction this object does not hold the
        /// caller's list itself.
        /// </summary>
        public DataValueItemsNamePrimitiveString(string name, System.Collections.Generic.List<ItemNamePrimitiveString> items) :
            base(EnumDataValueType.Str, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNamePrimitiveString(string name, ItemNamePrimitiveString[] items) :
                    base(EnumDataValueType.Str, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
