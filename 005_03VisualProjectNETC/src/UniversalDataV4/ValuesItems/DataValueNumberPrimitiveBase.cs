/*
 * Defines DataValueItemsNumberValueBase, the unflagged numeric parent that the field and 3D point
 * bases also derive from. It then builds the chain for plain numeric primitive data: a layer that
 * ORs in ItmsNumPrm and a generic layer keeping items of type T in a list. Values and AddValue(T)
 * give typed access; ValuesBase, ValueToBase and AddValue(ItemAnyValueBase) give the same list as
 * ItemAnyValueBase to code that does not know T.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// 数値データバリュー（ナンバーのみで名前なしデータ）。基本クラス
    /// </summary>
    public class DataValueItemsNumberValueBase : DataValueItemsAnyValueBase
    {
        #region コンストラクタ

        /// <summary>
        /// Adds no flag, so the value type reaches DataValueItemsAnyValueBase exactly as the layer
        /// above composed it.
        /// </summary>
        public DataValueItemsNumberValueBase(EnumDataValueType valueType) : base(valueType) { }

        public DataValueItemsNumberValueBase(EnumDataValueType valueType, string name) : base(valueType, name) { }
        #endregion

    }

    /// <summary>
    /// データバリュー（ナンバーだけのデータ）のプリミティブインスタンス用の基本クラス
    /// </summary>
    public class DataValueItemsNumberPrimitiveBase : DataValueItemsNumberValueBase
    {
        #region コンストラクタ

        /// <summary>
        /// OR combines ItmsNumPrm with the element type, so a subclass passing Dbl stores both the
        /// category flag and Dbl in one value.
        /// </summary>
        public DataValueItemsNumberPrimitiveBase(EnumDataValueType valueType) :
            base(EnumDataValueType.ItmsNumPrm | valueType)
        { }

        public DataValueItemsNumberPrimitiveBase(EnumDataValueType valueType, string name) :
            base(EnumDataValueType.ItmsNumPrm | valueType, name)
        { }
        #endregion
    }

    /// <summary>
    /// 数値のデータのプリミティブ用の基本クラス
    /// </summary>
    public class DataValueItemsNumberPrimitiveBase<T> : DataValueItemsNumberPrimitiveBase where T : ItemNumberPrimitiveBase
    {
        protected List<T> values = new List<T>();

        #region コンストラクタ
        public DataValueItemsNumberPrimitiveBase(EnumDataValueType valueType) : base(valueType) { }
        public DataValueItemsNumberPrimitiveBase(EnumDataValueType valueType, string name) : base(valueType, name) { }
        #endregion

        /// <summary>
        /// データ
        /// </summary>
        [XmlIgnore]
        public List<T> Values
        {
            set
            {
                // Keeps the given list by reference and raises change, which neither AddValue
                // overload nor the ValuesBase setter does.
                this.values = value;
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
                // ToList runs before the assignment, so an item that is not a T throws
                // InvalidCastException and values keeps its old list.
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
            // There is no bounds check; an index outside the list throws
            // ArgumentOutOfRangeException instead of giving false.
            data = this.values[index];
            return true;
        }
        /// <summary>
        /// 領域に値を追加する
        /// </summary>
        /// <param name="item"></param>
        public override void AddValue(ItemAnyValueBase item)
        {
            this.values.Add((T)item);
        }
    }
}
