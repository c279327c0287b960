/*
 * 3D point data whose items are ItemNumberPoint3DBool, tagged Bol and then flagged ItmsNumPnt3D by
 * DataValueItemsNumberPoint3DBase. The list and array constructors append the given items, in
 * their order, to the inherited list.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// boolプリミティブの位置ペアデータ
    /// </summary>
    public class DataValueItemsNumberPoint3DBool : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DBool>
    {
        #region コンストラクタ

        public DataValueItemsNumberPoint3DBool() :
            base(EnumDataValueType.Bol)
        { }

        public DataValueItemsNumberPoint3DBool(string name) :
            base(EnumDataValueType.Bol, name)
        { }

        /// <summary>
        /// The parameter values hides the field, so this.values names the target; the caller's list
        /// is copied from, not kept.
        /// </summary>
        public DataValueItemsNumberPoint3DBool(string name, List<ItemNumberPoint3DBool> values) :
            base(EnumDataValueType.Bol, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsNumberPoint3DBool(string name, ItemNumberPoint3DBool[] values) :
            base(EnumDataValueType.Bol, name)
        {
            this.values.AddRange(values);
        }
        #endregion


    }
}
