/*
 * Plain numeric data whose items hold byte primitives, tagged Byt before
 * DataValueItemsNumberPrimitiveBase ORs in ItmsNumPrm. The two collection constructors copy the
 * supplied items, in order, into the inherited list.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// byteプリミティブの数値データ
    /// </summary>
    public class DataValueItemsNumberPrimitiveByte : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveByte>
    {
        #region コンストラクタ

        public DataValueItemsNumberPrimitiveByte() :
            base(EnumDataValueType.Byt)
        { }

        public DataValueItemsNumberPrimitiveByte(string name) :
            base(EnumDataValueType.Byt, name)
        { }

        /// <summary>
        /// Appending rather than storing the argument keeps the caller's list separate from values;
        /// a null list makes AddRange throw.
        /// </summary>
        public DataValueItemsNumberPrimitiveByte(string name, List<ItemNumberPrimitiveByte> items) :
            base(EnumDataValueType.Byt, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNumberPrimitiveByte(string name, ItemNumberPrimitiveByte[] items) :
                    base(EnumDataValueType.Byt, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
