/*
 * Numeric field (range) data whose items are ItemNumberFieldInt32, tagged I32 before
 * DataValueItemsNumberFieldBase ORs in ItmsNumFld. The list and array constructors append the
 * given items, in order, to the inherited list.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// int32のフィールド（範囲）データ
    /// </summary>
    public class DataValueItemsNumberFieldInt32 : DataValueItemsNumberFieldBase<ItemNumberFieldInt32>
    {
        #region コンストラクタ

        public DataValueItemsNumberFieldInt32() :
            base(EnumDataValueType.I32)
        { }

        public DataValueItemsNumberFieldInt32(string name) :
            base(EnumDataValueType.I32, name)
        { }

        /// <summary>
        /// The parameter named values shadows the field, hence this.values for the target; the
        /// items are copied in, not the list kept.
        /// </summary>
        public DataValueItemsNumberFieldInt32(string name, System.Collections.Generic.List<ItemNumberFieldInt32> values) :
            base(EnumDataValueType.I32, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsNumberFieldInt32(string name, ItemNumberFieldInt32[] values) :
                    base(EnumDataValueType.I32, name)
        {
            this.values.AddRange(values);
        }
        #endregion


    }
}
