/*
 * 3D point data whose items are ItemNumberPoint3DSingle; Sgl goes to
 * DataValueItemsNumberPoint3DBase, which combines it with ItmsNumPnt3D. Collection constructors
 * add the given items to the inherited list in their order.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Singleプリミティブの位置ペアデータ
    /// </summary>
    public class DataValueItemsNumberPoint3DSingle : DataValueItemsNumberPoint3DBase<ItemNumberPoint3DSingle>
    {
        #region コンストラクタ

        public DataValueItemsNumberPoint3DSingle() :
            base(EnumDataValueType.Sgl)
        { }

        public DataValueItemsNumberPoint3DSingle(string name) :
            base(EnumDataValueType.Sgl, name)
        { }

        /// <summary>
        /// The items are appended, so this object keeps its own list, and a null argument makes
        /// AddRange throw.
        /// </summary>
        public DataValueItemsNumberPoint3DSingle(string name, System.Collections.Generic.List<ItemNumberPoint3DSingle> values) :
            base(EnumDataValueType.Sgl, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsNumberPoint3DSingle(string name, ItemNumberPoint3DSingle[] values) :
                    base(EnumDataValueType.Sgl, name)
        {
            this.values.AddRange(values);
        }
        #endregion


    }
}
