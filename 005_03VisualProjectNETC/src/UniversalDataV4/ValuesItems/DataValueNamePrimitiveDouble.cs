/*
 * Named data whose items hold double primitives. Constructors pass Dbl to
 * DataValueItemsNamePrimitiveBase, which combines it with ItmsNamPrm; the list and array forms
 * then add the given items to the inherited list in their order.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Doubleプリミティブの名前付きデータ
    /// </summary>
    public class DataValueItemsNamePrimitiveDouble : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveDouble>
    {
        #region コンストラクタ

        public DataValueItemsNamePrimitiveDouble() :
            base(EnumDataValueType.Dbl)
        { }

        public DataValueItemsNamePrimitiveDouble(string name) :
            base(EnumDataValueType.Dbl, name)
        { }

        /// <summary>
        /// Only the item references are copied, so the list object itself is not shared with this
        /// instance.
        /// </summary>
        public DataValueItemsNamePrimitiveDouble(string name, System.Collections.Generic.List<ItemNamePrimitiveDouble> items) :
            base(EnumDataValueType.Dbl, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNamePrimitiveDouble(string name, ItemNamePrimitiveDouble[] items) :
                    base(EnumDataValueType.Dbl, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
