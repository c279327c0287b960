/*
 * Holds a typed List<T> of numbered 3D point items. It exposes the list as List<T> and, through
 * the overrides, as ItemAnyValueBase, so code that only knows the base type can count, read,
 * replace and add items. Constructors forward to the non-generic base, which adds the
 * ItemsNumberPoint3D flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UniversalDataV3.Constants.ConstantTypes;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带编号的基本值列表基类
    /// </summary>
    public class DataValueItemsNumberPoint3DBase<T> : DataValueItemsNumberPoint3DBase where T : ItemNumberPoint3DBase
    {
        /// <summary>
        /// Subclass constructors fill this list directly. The Values setter sets change; the
        /// AddValue overloads and the ValuesBase setter leave it untouched.
        /// </summary>
        protected List<T> values = new List<T>();

        public DataValueItemsNumberPoint3DBase(EnumDataValueType valueType) : base(valueType) { }
        public DataValueItemsNumberPoint3DBase(EnumDataValueType valueType, string name) : base(valueType, name) { }

        /// <summary>
        /// 数据值序列
        /// </summary>
        [XmlIgnore]
        public List<T> Values { get { return values; } set { values = value; change = true; } }

        /// <summary>
        /// 添加新值
        /// </summary>
        /// <param name="t"></param>
        virtual public void AddValue(T t) { values.Add(t); }

        /// <summary>
        /// 值数目
        /// </summary>
        override public int ValueCount { get { return values.Count; } }

        /// <summary>
        /// 基类接口数组
        /// </summary>
        [XmlIgnore]
        override public ItemAnyValueBase[] ValuesBase
        {
            // Each call builds a new array, so changing its slots does not change the list.
            get { return values.ToArray(); }
            // If any element is not a T, Cast<T> throws InvalidCastException during ToList, before
            // the assignment, so the previous list is kept.
            set { values = value.Cast<T>().ToList(); }
        }

        /// <summary>
        /// 获取某个索引成员的基类接口
        /// </summary>
        /// <param name="index"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        override public bool ValueToBase(int index, out ItemAnyValueBase data)
        {
            // Indexes the list directly: an index outside 0 to ValueCount - 1 throws
            // ArgumentOutOfRangeException instead of returning false.
            data = values[index];
            return true;
        }

        /// <summary>
        /// 转换并添加数据值
        /// </summary>
        /// <param name="item"></param>
        override public void AddValue(ItemAnyValueBase item) { values.Add((T)item); }
    }

}
