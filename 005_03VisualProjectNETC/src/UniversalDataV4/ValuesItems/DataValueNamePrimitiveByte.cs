/*
 * Named data whose items hold byte primitives, tagged with Byt before
 * DataValueItemsNamePrimitiveBase ORs in ItmsNamPrm. The two collection constructors copy the
 * supplied items, in order, into the inherited list.
 */
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// byteプリミティブの名前付きデータ
    /// </summary>
    public class DataValueItemsNamePrimitiveByte : DataValueItemsNamePrimitiveBase<ItemNamePrimitiveByte>
    {
        #region コンストラクタ

        public DataValueItemsNamePrimitiveByte() :
            base(EnumDataValueType.Byt)
        { }

        public DataValueItemsNamePrimitiveByte(string name) :
            base(EnumDataValueType.Byt, name)
        { }

        /// <summary>
        /// Appending rather than storing the list keeps the caller's list separate from values; a
        /// null argument makes AddRange throw.
        /// </summary>
        public DataValueItemsNamePrimitiveByte(string name, System.Collections.Generic.List<ItemNamePrimitiveByte> items) :
            base(EnumDataValueType.Byt, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNamePrimitiveByte(string name, ItemNamePrimitiveByte[] items) :
                    base(EnumDataValueType.Byt, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
