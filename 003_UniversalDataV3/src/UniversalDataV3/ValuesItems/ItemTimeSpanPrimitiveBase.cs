/*
 * Holds one value of type T beside the inherited time mark. InitExt registers two converInfos
 * entries, "T" for the time and "V" for the value, whose get and set delegates work on the live
 * fields. The ValueXml attribute carries the value through XML by passing the name "V" to
 * ValueToString and ValueFromString in the XmlSmall format, because XmlSerializer skips the raw
 * field.
 */
using UniversalDataV3.Convert;
using System;
using System.Xml.Serialization;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 值对象带有时间标记的数据结构的基类
    /// </summary>
    /// <typeparam name="T">数据类型</typeparam>
    public class ItemTimeSpanPrimitiveBase<T> : ItemTimeSpanPrimitiveBase
    {
        #region 成员变量
        /// <summary>
        /// 值的内存数据
        /// </summary>
        [XmlIgnore]
        public T value;
        #endregion
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPrimitiveBase(): base()
        {
        }
        /// <summary>
        /// 通过指定时间标记构造数据
        /// </summary>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPrimitiveBase(TimeSpan time): base(time)
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="value">值</param>
        public ItemTimeSpanPrimitiveBase(T value)
        {
            // With no base call written, the parameterless base constructor runs and only the
            // value comes from the caller.
            this.value = value;
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="value">值</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPrimitiveBase(T value, TimeSpan time):base(time)
        {
            this.value = value;
        }
        #endregion
        #region 基类成员
        /// <summary>
        /// 派生类继承的初始化方法
        /// </summary>
        protected override void InitExt()
        {
            // Builds a two-entry table, time first and then the value, with lambdas bound to this
            // instance.
            converInfos = new[]
            {
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Time,
                    nameValue = "T",
                    type = typeof(TimeSpan),
                    delegateGetValue = () =>
                    {
                        return time;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                        time = (TimeSpan) valueObj;
                    }
                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "V",
                    type = typeof(T),
                    delegateGetValue = () =>
                    {
                        return value;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                        // The unboxing cast accepts only a boxed T, or null when T is a reference
                        // type such as string.
                        value = (T) valueObj;
                    }
                }
            };
        }
        /// <summary>
        /// 获得数据值的字符串表达
        /// </summary>
        [XmlAttribute("V")]
        public string ValueXml
        {
            get
            {
                string valueConver;
                ValueToString("V", out valueConver, DataConvert.EnumStringFormat.XmlSmall);
                return valueConver;
            }
            set
            {
                ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }

        /// <summary>
        /// 获取对象值的双精度浮点表示
        /// </summary>
        /// <param name="index">对象索引</param>
        /// <returns>双精度值</returns>
        public override double ValueAsDouble(int index)
        {
            return System.Convert.ToDouble(value);
        }

        #endregion
    }
}
