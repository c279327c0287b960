/*
 * Plain numeric data whose items hold 32-bit integer primitives, typed I32 and flagged ItmsNumPrm
 * by DataValueItemsNumberPrimitiveBase. The collection constructors append the provided items,
 * keeping their order, to the inherited list.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// int32プリミティブの数値データ
    /// </summary>
    public class DataValueItemsNumberPrimitiveInt32 : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveInt32>
    {
        #region コンストラクタ

        public DataValueItemsNumberPrimitiveInt32() :
            base(EnumDataValueType.I32)
        { }

        public DataValueItemsNumberPrimitiveInt32(string name) :
            base(EnumDataValueType.I32, name)
        { }

        /// <summary>
        /// Because the items are appended, adding to the caller's list afterwards leaves this
        /// object's values unchanged.
        /// </summary>
        public DataValueItemsNumberPrimitiveInt32(string name, List<ItemNumberPrimitiveInt32> items) :
            base(EnumDataValueType.I32, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNumberPrimitiveInt32(string name, ItemNumberPrimitiveInt32[] items) :
                    base(EnumDataValueType.I32, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
