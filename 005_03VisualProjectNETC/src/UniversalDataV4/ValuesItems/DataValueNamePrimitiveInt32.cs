/*
 * Named data whose items hold 32-bit integer primitives, typed I32 and flagged ItmsNamPrm by
 * DataValueItemsNamePrimitiveBase. The collection constructors append the provided items, keeping
 * their order, to the list that base class owns.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// int32プリミティブの名前付きデータ
    /// </summary>
    public class DataValueItemsNamePrimitiveInt32 : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveInt32>
    {
        #region コンストラクタ

        public DataValueItemsNamePrimitiveInt32() :
            base(EnumDataValueType.I32)
        { }

        public DataValueItemsNamePrimitiveInt32(string name) :
            base(EnumDataValueType.I32, name)
        { }

        /// <summary>
        /// Because the items are appended, adding to the caller's list afterwards leaves this
        /// object's values unchanged.
        /// </summary>
        public DataValueItemsNamePrimitiveInt32(string name, System.Collections.Generic.List<ItemNamePrimitiveInt32> items) :
            base(EnumDataValueType.I32, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNamePrimitiveInt32(string name, ItemNamePrimitiveInt32[] items) :
                    base(EnumDataValueType.I32, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
