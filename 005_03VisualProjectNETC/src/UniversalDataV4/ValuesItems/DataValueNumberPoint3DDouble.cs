/*
 * 3D point data whose items are ItemNumberPoint3DDouble, typed Dbl and flagged ItmsNumPnt3D
 * through DataValueItemsNumberPoint3DBase. The collection constructors add the supplied items to
 * the inherited list in the order given.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Doubleプリミティブの位置ペアデータ
    /// </summary>
    public class DataValueItemsNumberPoint3DDouble : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DDouble>
    {
        #region コンストラクタ

        public DataValueItemsNumberPoint3DDouble() :
            base(EnumDataValueType.Dbl)
        { }

        public DataValueItemsNumberPoint3DDouble(string name) :
            base(EnumDataValueType.Dbl, name)
        { }

        /// <summary>
        /// this.values is the inherited field, needed because the parameter shares its name; a null
        /// argument throws from AddRange.
        /// </summary>
        public DataValueItemsNumberPoint3DDouble(string name, System.Collections.Generic.List<ItemNumberPoint3DDouble> values) :
            base(EnumDataValueType.Dbl, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsNumberPoint3DDouble(string name, ItemNumberPoint3DDouble[] values) :
                    base(EnumDataValueType.Dbl, name)
        {
            this.values.AddRange(values);
        }
        #endregion


    }
}
