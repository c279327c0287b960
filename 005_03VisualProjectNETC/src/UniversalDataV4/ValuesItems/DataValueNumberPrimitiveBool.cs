/*
 * Plain numeric data whose items hold bool primitives. Constructors pass Bol to
 * DataValueItemsNumberPrimitiveBase, which adds the ItmsNumPrm flag, and the list and array forms
 * append the given items in order.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;



namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// boolプリミティブの数値データ
    /// </summary>
    public class DataValueItemsNumberPrimitiveBool : DataValueItemsNumberPrimitiveBase<ItemNumberPrimitiveBool>
    {
        #region コンストラクタ

        public DataValueItemsNumberPrimitiveBool() :
            base(EnumDataValueType.Bol)
        { }

        public DataValueItemsNumberPrimitiveBool(string name) :
            base(EnumDataValueType.Bol, name)
        { }

        /// <summary>
        /// The items are appended, not the list kept, so later edits to the caller's list leave
        /// values unchanged.
        /// </summary>
        public DataValueItemsNumberPrimitiveBool(string name, List<ItemNumberPrimitiveBool> items) :
            base(EnumDataValueType.Bol, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsNumberPrimitiveBool(string name, ItemNumberPrimitiveBool[] items) :
                    base(EnumDataValueType.Bol, name)
        {
            values.AddRange(items);
        }
        #endregion


    }
}
