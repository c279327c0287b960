/*
 * Plain numeric data whose items hold single-precision primitives, marked Sgl before
 * DataValueItemsNumberPrimitiveBase adds ItmsNumPrm. With a list or an array the constructors
 * append those items to the inherited list in order.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Singleプリミティブの数値データ
    /// </summary>
    public class DataValueItemsNumberPrimitiveSingle : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveSingle>
    {
        #region コンストラクタ

        public DataValueItemsNumberPrimitiveSingle() :
            base(EnumDataValueType.Sgl)
        { }

        public DataValueItemsNumberPrimitiveSingle(string name) :
            base(EnumDataValueType.Sgl, name)
        { }

        /// <summary>
        /// Copying into values, instead of keeping the argument, stops later edits to the caller's
        /// list from reaching this object.
        /// </summary>
        public DataValueItemsNumberPrimitiveSingle(string name, List<ItemNumberPrimitiveSingle> items) :
            base(EnumDataValueType.Sgl, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNumberPrimitiveSingle(string name, ItemNumberPrimitiveSingle[] items) :
                    base(EnumDataValueType.Sgl, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
