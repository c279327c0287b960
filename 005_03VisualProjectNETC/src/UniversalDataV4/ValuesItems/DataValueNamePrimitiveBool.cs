/*
 * Named data whose items hold bool primitives. Each constructor sends Bol up to
 * DataValueItemsNamePrimitiveBase, which adds the ItmsNamPrm flag, and the list and array forms
 * then append the given items in order.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// boolプリミティブの名前付きデータ
    /// </summary>
    public class DataValueItemsNamePrimitiveBool : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveBool>
    {
        #region コンストラクタ

        public DataValueItemsNamePrimitiveBool() :
            base(EnumDataValueType.Bol)
        { }

        public DataValueItemsNamePrimitiveBool(string name) :
            base(EnumDataValueType.Bol, name)
        { }

        /// <summary>
        /// The items are appended, not adopted, so later changes to the caller's list do not reach
        /// values.
        /// </summary>
        public DataValueItemsNamePrimitiveBool(string name, System.Collections.Generic.List<ItemNamePrimitiveBool> items) :
            base(EnumDataValueType.Bol, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNamePrimitiveBool(string name, ItemNamePrimitiveBool[] items) :
                    base(EnumDataValueType.Bol, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
