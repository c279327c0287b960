/*
 * Defines timestamped items that hold three components. The non-generic ItemTimeSpanPoint3DBase
 * forwards an optional time mark to ItemTimeSpanValueBase. The generic ItemTimeSpanPoint3DBase<T>
 * adds valueX, valueY and valueZ and offers constructors taking no arguments, the three values,
 * only a time, or the values plus a time. Its InitExt fills converInfos with four entries, "T",
 * "Vx", "Vy" and "Vz", whose get and set delegates work on the live fields, and the ValueXXml,
 * ValueYXml and ValueZXml attributes route XML text through ValueToString and ValueFromString
 * under those names in the XmlSmall format. The typed subclasses chain only to the parameterless
 * base constructor and then write the fields, including time, directly.
 */
using UniversalDataV3.Convert;
using System;
using System.Xml.Serialization;

namespace UniversalDataV3.ValuesItems
{
    /// <summary>
    /// 带时间标记的Point3D数据基类
    /// </summary>
    public class ItemTimeSpanPoint3DBase : ItemTimeSpanValueBase
    {
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint3DBase(): base()
        {
        }
        /// <summary>
        /// 通过指定的时间构造数据
        /// </summary>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint3DBase(TimeSpan time): base(time)
        {
        } 
        #endregion
    }
    /// <summary>
    /// 带时间标记的Point3D数据泛型
    /// </summary>
    /// <typeparam name="T">数据类型</typeparam>
    public class ItemTimeSpanPoint3DBase<T> : ItemTimeSpanPoint3DBase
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
        /// <summary>
        /// 值Z的内存数据
        /// </summary>
        [XmlIgnore]
        public T valueZ;
        #endregion
        #region 构造函数
        /// <summary>
        /// 无参数数据
        /// </summary>
        public ItemTimeSpanPoint3DBase()  : base()
        {
        }
        /// <summary>
        /// 通过指定数据构造一个实例
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="valueZ">值Z</param>
        public ItemTimeSpanPoint3DBase(T valueX, T valueY, T valueZ)
        {
            // No base call is written, so the parameterless base constructor runs and the time
            // mark keeps whatever that constructor leaves; the three values are then taken from
            // the arguments.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        /// <summary>
        /// 通过指定的时间构造数据
        /// </summary>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint3DBase(TimeSpan time): base(time)
        {
        } 
        /// <summary>
        /// 通过指定数据和时间标记构造数据
        /// </summary>
        /// <param name="valueX">值X</param>
        /// <param name="valueY">值Y</param>
        /// <param name="valueZ">值Z</param>
        /// <param name="time">时间标记</param>
        public ItemTimeSpanPoint3DBase(T valueX, T valueY, T valueZ, TimeSpan time) : base(time)
        {
            // base(time) runs before this body, so the time mark is set before the three values
            // are stored.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        #endregion
        #region 基类成员

        /// <summary>
        /// 派生类继承的初始化方法
        /// </summary>
        protected override void InitExt()
        {
            // Replaces converInfos with a new four-entry table in the order time, X, Y, Z; each
            // lambda captures this instance, so reads and writes always hit the current fields.
            converInfos = new[]
            {
                new ConvertInfo()
                {
                    // The Time kind marks this entry apart from the three Value entries, which all
                    // share the type T.
                    dataType = ConvertInfo.EnumValueType.Time,
                    nameValue = "T",
                    type = typeof(TimeSpan),
                    delegateGetValue = () =>
                    {
                        // Returns the inherited time field boxed, so the result is a snapshot of
                        // the mark at call time.
                        return time;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                        // Unboxing requires a TimeSpan; any other boxed type throws
                        // InvalidCastException and null throws NullReferenceException.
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
                        // Boxes valueX when T is a value type, so later changes to the field are
                        // not reflected in the returned object.
                        return valueX;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                       // valueObj must be exactly a boxed T: on the Int32 subclass a boxed long 3L
                       // throws InvalidCastException, while on the string subclass null is stored
                       // as given.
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
                        // Same boxing snapshot as the X getter, taken from valueY.
                        return valueY;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                       // Same exact-type cast rule as the X setter, writing valueY.
                       valueY = (T) valueObj;
                     }
                },
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "Vz",
                    type = typeof(T),
                    delegateGetValue = () =>
                    {
                        // Same boxing snapshot as the X getter, taken from valueZ.
                        return valueZ;
                    },
                    delegateSetValue = (valueObj) =>
                    {
                       // Same exact-type cast rule as the X setter, writing valueZ.
                       valueZ = (T) valueObj;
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
            // XmlSerializer uses this getter to write the Vx attribute, since the valueX field
            // itself carries XmlIgnore.
            get
            {
                string valueConver;
                // Vx must equal the nameValue of the valueX entry in InitExt; the out parameter
                // guarantees valueConver is assigned before it is returned.
                ValueToString("Vx", out valueConver, DataConvert.EnumStringFormat.XmlSmall);
                return valueConver;
            }
            set
            {
                // Parses the Vx attribute back into valueX with the same name and XmlSmall format
                // the getter writes with.
                ValueFromString("Vx", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        /// <summary>
        /// 获得数据值的字符串表达
        /// </summary>
        [XmlAttribute("Vy")]
        public string ValueYXml
        {
            // Mirrors ValueXXml for the Y component under the name Vy.
            get
            {
                string valueConver;
                // Vy must equal the nameValue of the valueY entry in InitExt.
                ValueToString("Vy", out valueConver, DataConvert.EnumStringFormat.XmlSmall);
                return valueConver;
            }
            set
            {
                // Reads the Vy attribute text back into valueY through the matching XmlSmall
                // conversion.
                ValueFromString("Vy", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        /// <summary>
        /// 获得数据值的字符串表达
        /// </summary>
        [XmlAttribute("Vz")]
        public string ValueZXml
        {
            // Mirrors ValueXXml for the Z component under the name Vz.
            get
            {
                string valueConver;
                // Vz must equal the nameValue of the valueZ entry in InitExt.
                ValueToString("Vz", out valueConver, DataConvert.EnumStringFormat.XmlSmall);
                return valueConver;
            }
            set
            {
                // Reads the Vz attribute text back into valueZ through the matching XmlSmall
                // conversion.
                ValueFromString("Vz", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }
        /// <summary>
        /// 获取对象值的双精度浮点表示
        /// </summary>
        /// <param name="index">对象索引</param>
        /// <returns>双精度值</returns>
        public override double ValueAsDouble(int index)
        {
            // Index 0 gives X and 1 gives Y; every other index, such as 2, 3 or -1, falls through
            // to Z, so no index is rejected.
            if (index == 0)
            {
                return System.Convert.ToDouble(valueX);
            }
            else if (index == 1)
            {
                // Same object-based conversion, applied to valueY.
                return System.Convert.ToDouble(valueY);
            }
            else
            {
                // Same object-based conversion, applied to valueZ for every index other than 0 and
                // 1.
                return System.Convert.ToDouble(valueZ);
            }
        }

        #endregion
    }
    /// <summary>
    /// 带时间标记的Point3DBool数据
    /// </summary>
    public class ItemTimeSpanPoint3DBool : ItemTimeSpanPoint3DBase<bool>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ItemTimeSpanPoint3DBool(): base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        public ItemTimeSpanPoint3DBool(bool valueX, bool valueY, bool valueZ)
        {
            // With no base call written, the parameterless ItemTimeSpanPoint3DBase<bool>
            // constructor runs first, and the three fields are then written here instead of
            // through the generic three-value constructor.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        /// <param name="timeSpan">时间标记</param>
        public ItemTimeSpanPoint3DBool(bool valueX, bool valueY, bool valueZ, TimeSpan timeSpan)
        {
            // Only the parameterless base constructor runs on this path; the mark is stored as a
            // plain field write after the values rather than passed to base(time).
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            time = timeSpan;
        }
    }
    /// <summary>
    /// 带时间标记的Point3DByte数据
    /// </summary>
    public class ItemTimeSpanPoint3DByte : ItemTimeSpanPoint3DBase<byte>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ItemTimeSpanPoint3DByte(): base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        public ItemTimeSpanPoint3DByte(byte valueX, byte valueY, byte valueZ)
        {
            // Same pattern as the bool variant: implicit parameterless base construction, then
            // direct field writes of the three bytes as given.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        /// <param name="timeSpan">时间标记</param>
        public ItemTimeSpanPoint3DByte(byte valueX, byte valueY, byte valueZ, TimeSpan timeSpan)
        {
            // time is assigned directly after the implicit parameterless base constructor;
            // base(time) is not called here.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            time = timeSpan;
        }
    }
    /// <summary>
    /// 带时间标记的Point3DInt32数据
    /// </summary>
    public class ItemTimeSpanPoint3DInt32 : ItemTimeSpanPoint3DBase<int>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ItemTimeSpanPoint3DInt32(): base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        public ItemTimeSpanPoint3DInt32(int valueX, int valueY, int valueZ)
        {
            // The three ints are stored as given after the implicit parameterless base constructor
            // runs.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        /// <param name="timeSpan">时间标记</param>
        public ItemTimeSpanPoint3DInt32(int valueX, int valueY, int valueZ, TimeSpan timeSpan)
        {
            // time is set as a plain field write after the values, as in the other typed
            // three-component variants.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            time = timeSpan;
        }
    }
    /// <summary>
    /// 带时间标记的Point3DInt64数据
    /// </summary>
    public class ItemTimeSpanPoint3DInt64 : ItemTimeSpanPoint3DBase<long>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ItemTimeSpanPoint3DInt64(): base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        public ItemTimeSpanPoint3DInt64(long valueX, long valueY, long valueZ)
        {
            // The three longs are stored as given; ValueAsDouble may lose precision for magnitudes
            // above 2^53, for example 9007199254740993 converts to 9007199254740992.0.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        /// <param name="timeSpan">时间标记</param>
        public ItemTimeSpanPoint3DInt64(long valueX, long valueY, long valueZ, TimeSpan timeSpan)
        {
            // time is assigned directly after the implicit parameterless base constructor;
            // base(time) is not used.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            time = timeSpan;
        }
    }
    /// <summary>
    /// 带时间标记的Point3DDouble数据
    /// </summary>
    public class ItemTimeSpanPoint3DDouble : ItemTimeSpanPoint3DBase<double>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ItemTimeSpanPoint3DDouble(): base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        public ItemTimeSpanPoint3DDouble(double valueX, double valueY, double valueZ)
        {
            // Values such as NaN or infinity are stored unchanged, and ValueAsDouble returns them
            // as they are.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        /// <param name="timeSpan">时间标记</param>
        public ItemTimeSpanPoint3DDouble(double valueX, double valueY, double valueZ, TimeSpan timeSpan)
        {
            // time is set by a direct field write after the three doubles.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            time = timeSpan;
        }
    }
    /// <summary>
    /// 带时间标记的Point3DString数据
    /// </summary>
    public class ItemTimeSpanPoint3DString : ItemTimeSpanPoint3DBase<string>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ItemTimeSpanPoint3DString(): base()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        public ItemTimeSpanPoint3DString(string valueX, string valueY, string valueZ)
        {
            // null components are stored as given; ValueAsDouble then returns 0.0 for such a
            // component, while non-numeric text throws FormatException there.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="valueX">X值</param>
        /// <param name="valueY">Y值</param>
        /// <param name="valueZ">Z值</param>
        /// <param name="timeSpan">时间标记</param>
        public ItemTimeSpanPoint3DString(string valueX, string valueY, string valueZ, TimeSpan timeSpan)
        {
            // The strings are stored without checks, and time is written directly after the
            // implicit parameterless base constructor.
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            time = timeSpan;
        }
    }
}
