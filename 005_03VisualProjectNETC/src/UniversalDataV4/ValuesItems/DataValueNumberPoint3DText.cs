/*
 * 3D point data whose items are ItemNumberPoint3DString, tagged Str and flagged ItmsNumPnt3D by
 * DataValueItemsNumberPoint3DBase. The list and array constructors add the supplied items, order
 * kept, to the inherited list.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// textプリミティブの位置ペアデータ
    /// </summary>
    public class DataValueItemsNumberPoint3DString : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DString>
    {
        #region コンストラクタ

        public DataValueItemsNumberPoint3DString() :
            base(EnumDataValueType.Str)
        { }

        public DataValueItemsNumberPoint3DString(string name) :
            base(EnumDataValueType.Str, name)
        { }

        /// <summary>
        /// this.values targets the field because the parameter shares its name; only item
        /// references are copied, not the list.
        /// </summary>
        public DataValueItemsNumberPoint3DString(string name, System.Collections.Generic.List<ItemNumberPoint3DString> values) :
            base(EnumDataValueType.Str, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsNumberPoint3DString(string name, ItemNumberPoint3DString[] values) :
                    base(EnumDataValueType.Str, name)
        {
            this.values.AddRange(values);
        }
        #endregion


    }
}
