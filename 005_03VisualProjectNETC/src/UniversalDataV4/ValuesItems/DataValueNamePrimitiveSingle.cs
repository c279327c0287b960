/*
 * Named data whose items hold single-precision primitives, marked Sgl before
 * DataValueItemsNamePrimitiveBase adds ItmsNamPrm. With a list or an array, the constructors then
 * append those items to the inherited list in their given order.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Singleプリミティブの名前付きデータ
    /// </summary>
    public class DataValueItemsNamePrimitiveSingle : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveSingle>
    {
        #region コンストラクタ

        public DataValueItemsNamePrimitiveSingle() :
            base(EnumDataValueType.Sgl)
        { }

        public DataValueItemsNamePrimitiveSingle(string name) :
            base(EnumDataValueType.Sgl, name)
        { }

        /// <summary>
        /// Copying into values, instead of keeping the argument, stops later edits to the caller's
        /// list from reaching this object.
        /// </summary>
        public DataValueItemsNamePrimitiveSingle(string name, System.Collections.Generic.List<ItemNamePrimitiveSingle> items) :
            base(EnumDataValueType.Sgl, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNamePrimitiveSingle(string name, ItemNamePrimitiveSingle[] items) :
                    base(EnumDataValueType.Sgl, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
