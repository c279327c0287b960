/*
 * Sets up the class chain for numeric field (range) data. One layer ORs ItmsNumFld into the value
 * type before handing it to DataValueItemsNumberValueBase, and a generic layer keeps items of type
 * T in a list. The list can be used typed, through Values and AddValue(T), or as ItemAnyValueBase,
 * through ValuesBase, ValueToBase and AddValue(ItemAnyValueBase), so code working on the base type
 * can still read and fill it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// データバリュー（フィールド（範囲）の数値データ）。基本クラス
    /// </summary>
    public class DataValueItemsNumberFieldBase : DataValueItemsNumberValueBase
    {
        #region コンストラクタ

        /// <summary>
        /// Subclasses pass only the element type, such as I32; OR adds the field flag so the stored
        /// type holds both.
        /// </summary>
        public DataValueItemsNumberFieldBase(EnumDataValueType valueType) :
            base(EnumDataValueType.ItmsNumFld | valueType)
        { }

        public DataValueItemsNumberFieldBase(EnumDataValueType valueType, string name) :
            base(EnumDataValueType.ItmsNumFld | valueType, name)
        { }
        #endregion
    }

    /// <summary>
    /// フィールド（範囲）データ用の基本クラス
    /// </summary>
    public class DataValueItemsNumberFieldBase<T> : DataValueItemsNumberFieldBase where T : ItemNumberFieldBase
    {
        protected List<T> values = new List<T>();

        #region コンストラクタ
        public DataValueItemsNumberFieldBase(EnumDataValueType valueType) : base(valueType) { }
        public DataValueItemsNumberFieldBase(EnumDataValueType valueType, string name) : base(valueType, name) { }
        #endregion

        /// <summary>
        /// データ
        /// </summary>
        [XmlIgnore]
        public List<T> Values
        {
            set
            {
                this.values = value;
                // Within this class only this setter raises change; AddValue, the ValuesBase
                // setter and edits to the returned list leave it as it is.
                change = true;
            }
            get
            {
                return this.values;
            }
        }

        /// <summary>
        /// 値を追加する
        /// </summary>
        /// <param name="t"></param>
        public virtual void AddValue(T t)
        {
            this.values.Add(t);
        }
        /// <summary>
        /// 値の数を返す
        /// </summary>
        public override int ValueCount
        {
            get
            {
                return this.values.Count;
            }
        }
        /// <summary>
        /// 基本値形式の値の配列を返す
        /// </summary>
        [XmlIgnore]
        public override ItemAnyValueBase[] ValuesBase
        {
            get
            {
                return this.values.ToArray();
            }
            set
            {
                // A wrong element type throws InvalidCastException during ToList, before values is
                // replaced.
                this.values = value.Cast<T>().ToList();
            }
        }
        /// <summary>
        /// 指定位置の値を基本値形式で返す
        /// </summary>
        /// <param name="index"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool ValueToBase(int index, out ItemAnyValueBase data)
        {
            // An out-of-range index throws ArgumentOutOfRangeException; otherwise the result is
            // true.
            data = this.values[index];
            return true;
        }
        /// <summary>
        /// 領域に値を追加する
        /// </summary>
        /// <param name="item"></param>
        public override void AddValue(ItemAnyValueBase item)
        {
            // An item that is not a T throws InvalidCastException here.
            this.values.Add((T)item);
        }
    }
}
