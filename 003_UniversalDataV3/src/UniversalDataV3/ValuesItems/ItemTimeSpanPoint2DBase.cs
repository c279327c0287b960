/*
 * Defines timestamped items that hold two components. The non-generic ItemTimeSpanPoint2DBase only
 * forwards an optional time mark to ItemTimeSpanValueBase. The generic ItemTimeSpanPoint2DGener<T>
 * adds the valueX and valueY fields, and the bool, byte, int, long, double and string subclasses
 * only forward their constructor arguments to it. In InitExt the generic class fills converInfos
 * with three entries named "T", "Vx" and "Vy", each pairing a type with get and set delegates over
 * the live time and value fields. XmlSerializer skips the raw fields and instead reads and writes
 * the ValueXXml and ValueYXml attributes, which pass those same names to the inherited
 * ValueToString and ValueFromString in the XmlSmall format.
 */
using UniversalDataV3.Convert;
using System;
using System.Xml.Serialization;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带时间标记的Point2D数据基类
    /// </summary>
    public class ItemTimeSpanPoint2DBase : ItemTimeSpanValueBase
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint2DBase(): base()
        {
        }
        /// <summary>
        /// 通过指定的时间构造数据
        /// </summary>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint2DBase(TimeSpan time): base(time)
        {
        } 
        #endregion
    }

    /// <summary>
    /// 带时间标记的Point2D数据泛型
    /// </summary>
    /// <typeparam name="T">数据类型</typeparam>
    public class ItemTimeSpanPoint2DGener<T> : ItemTimeSpanPoint2DBase
    {
        #region 成员变量
        /// <summary>
        /// 值X的内存数据
        /// </summary>
        [XmlIgnore]
        public T valueX;
        /// <summary>
        /// 值Y的内存数据
        /// </summary>
        [XmlIgnore]
        public T valueY;
        #endregion
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint2DGener() : base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        public ItemTimeSpanPoint2DGener(T valueX, T valueY)
        {
            // No base call is written, so the parameterless base constructor runs first and the
            // time mark keeps whatever that constructor leaves; only the two values come from the
            // arguments.
            this.valueX = valueX;
            this.valueY = valueY;
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint2DGener(T valueX, T valueY, TimeSpan time):base(time)
        {
            // base(time) runs before this body, so the time mark is already set when the two
            // values are stored.
            this.valueX = valueX;
            this.valueY = valueY;
        } 
        #endregion
        #region 基类成员

        /// <summary>
        /// 派生类继承的初始化方法
        /// </summary>
        protected override void InitExt()
        {
            // Replaces converInfos with a fresh three-entry table in the order time, X, Y; the
            // lambdas capture this instance, so each getter reads and each setter writes the
            // current fields rather than values copied at this moment.
            converInfos = new[]
            {
                new ConvertInfo()
                {
                    // The Time kind separates this entry from the two Value entries that follow,
                    // which both carry the type T.
                    dataType = ConvertInfo.EnumValueType.Time,
                    nameValue = "T",
                    type = typeof(TimeSpan),
                    delegateGetValue = () =>
                    {
                        return time;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                        // This cast unboxes, so valueObj must hold a TimeSpan; any other boxed
                        // type throws InvalidCastException and null throws NullReferenceException.
                        time = (TimeSpan) valueObj;
                    }
                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "Vx",
                    type = typeof(T),
                    delegateGetValue = () =>
                    {
                        // When T is a value type the field is boxed on return, so the caller gets
                        // a snapshot and later writes to valueX are not seen through that object.
                        return valueX;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                       // The cast needs valueObj to be exactly a boxed T: on the Int64 subclass a
                       // boxed int 5 throws InvalidCastException instead of widening to 5L, while
                       // on the string subclass null is accepted and stored.
                       valueX = (T) valueObj;
                    }
                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "Vy",
                    type = typeof(T),
                    delegateGetValue = () =>
                    {
                        // Same boxing snapshot as the Vx getter, taken from valueY.
                        return valueY;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                       // Same rule as Vx: only a boxed T, or null when T is a reference type such
                       // as string, passes this cast.
                       valueY = (T) valueObj;
                     }
                }
            };
        }
        /// <summary>
        /// 获得数据值的字符串表达
        /// </summary>
        [XmlAttribute("Vx")]
        public string ValueXXml
        {
            // XmlSerializer calls this when writing the Vx attribute; the name passed below must
            // stay equal to the nameValue given to valueX in InitExt.
            get
            {
                string valueConver;
                // valueConver starts unassigned, and the out parameter makes ValueToString assign
                // it before it is returned.
                ValueToString("Vx", out valueConver, DataConvert.EnumStringFormat.XmlSmall);
                return valueConver;
            }
            set
            {
                // Reading the Vx attribute hands the text to ValueFromString under the same name
                // and format the getter uses, so written text goes back through the matching
                // conversion.
                ValueFromString("Vx", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        /// <summary>
        /// 获得数据值的字符串表达
        /// </summary>
        [XmlAttribute("Vy")]
        public string ValueYXml
        {
            // Mirrors ValueXXml for the Y component, keyed by the name Vy.
            get
            {
                string valueConver;
                // Vy must match the nameValue of the valueY entry built in InitExt.
                ValueToString("Vy", out valueConver, DataConvert.EnumStringFormat.XmlSmall);
                return valueConver;
            }
            set
            {
                // Parses the Vy attribute text back into valueY through the same XmlSmall
                // conversion the getter writes with.
                ValueFromString("Vy", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        /// <summary>
        /// 获取对象值的双精度浮点表示
        /// </summary>
        /// <param name="index">对象索引</param>
        /// <returns>双精度值</returns>
        public override double ValueAsDouble(int index)
        {
            // Only index 0 selects X; every other value, such as 1, -1 or 7, falls through to Y,
            // so no index is rejected.
            if (index == 0)
            {
                return System.Convert.ToDouble(valueX);
            }
            else
            {
                // Applies the same object-based conversion to valueY for any index other than 0.
                return System.Convert.ToDouble(valueY);
            }
        }

        #endregion
    }
    /// <summary>
    /// 带时间标记的Point2DBool数据
    /// </summary>
    public class ItemTimeSpanPoint2DBool : ItemTimeSpanPoint2DGener<bool>
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint2DBool() : base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        public ItemTimeSpanPoint2DBool(bool valueX, bool valueY):base(valueX, valueY)
        {
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint2DBool(bool valueX, bool valueY, TimeSpan time):base(valueX, valueY, time)
        {
        } 
        #endregion
    }
    /// <summary>
    /// 带时间标记的Point2DByte数据
    /// </summary>
    public class ItemTimeSpanPoint2DByte : ItemTimeSpanPoint2DGener<byte>
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint2DByte() : base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        public ItemTimeSpanPoint2DByte(byte valueX, byte valueY):base(valueX, valueY)
        {
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint2DByte(byte valueX, byte valueY, TimeSpan time):base(valueX, valueY, time)
        {
        } 
        #endregion
    }
    /// <summary>
    /// 带时间标记的Point2DInt32数据
    /// </summary>
    public class ItemTimeSpanPoint2DInt32 : ItemTimeSpanPoint2DGener<int>
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint2DInt32() : base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        public ItemTimeSpanPoint2DInt32(int valueX, int valueY):base(valueX, valueY)
        {
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint2DInt32(int valueX, int valueY, TimeSpan time):base(valueX, valueY, time)
        {
        } 
        #endregion
    }
    /// <summary>
    /// 带时间标记的Point2DInt64数据
    /// </summary>
    public class ItemTimeSpanPoint2DInt64 : ItemTimeSpanPoint2DGener<long>
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint2DInt64() : base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        public ItemTimeSpanPoint2DInt64(long valueX, long valueY):base(valueX, valueY)
        {
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint2DInt64(long valueX, long valueY, TimeSpan time):base(valueX, valueY, time)
        {
        } 
        #endregion
    }
    /// <summary>
    /// 带时间标记的Point2DDouble数据
    /// </summary>
    public class ItemTimeSpanPoint2DDouble : ItemTimeSpanPoint2DGener<double>
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint2DDouble() : base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        public ItemTimeSpanPoint2DDouble(double valueX, double valueY):base(valueX, valueY)
        {
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint2DDouble(double valueX, double valueY, TimeSpan time):base(valueX, valueY, time)
        {
        } 
        #endregion
    }
    /// <summary>
    /// 带时间标记的Point2DString数据
    /// </summary>
    public class ItemTimeSpanPoint2DString : ItemTimeSpanPoint2DGener<string>
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint2DString() : base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        public ItemTimeSpanPoint2DString(string valueX, string valueY):base(valueX, valueY)
        {
        }
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint2DString(string valueX, string valueY, TimeSpan time):base(valueX, valueY, time)
        {
        } 
        #endregion
    }
}
