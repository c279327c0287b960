/*
 * Time-stamped three-component values: ItemTimeSpanPoint3DBase<T> adds X, Y and Z of type T to the
 * inherited time, and six subclasses pin T to bool, byte, Int32, Int64, Double and String. InitExt
 * exposes the time and the components as ConvertInfo entries keyed "T", "Vx", "Vy" and "Vz". Their
 * delegates read and write the fields of this instance. The string properties marked as XML
 * attributes hand those keys to ValueToString and ValueFromString, so serialization goes through
 * the conversion layer rather than the raw fields. ValueAsDouble turns a component chosen by index
 * into a double.
 */
using System;
using System.Xml.Serialization;
using UniversalDataV4.Convert;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Non-generic base so 3D items of any component type can be held as one type; it only passes
    /// the optional time on to ItemTimeSpanValueBase.
    /// </summary>
    public class ItemTimeSpanPoint3DBase : ItemTimeSpanValueBase
    {
        public ItemTimeSpanPoint3DBase() : base() { }
        public ItemTimeSpanPoint3DBase(TimeSpan time) : base(time) { }
    }

    /// <summary>
    /// Shares its name with the non-generic class above; the two are told apart only by the type
    /// argument.
    /// </summary>
    public class ItemTimeSpanPoint3DBase<T> : ItemTimeSpanPoint3DBase
    {
        /// <summary>
        /// Kept out of XmlSerializer; each component is written only through its string attribute
        /// property below.
        /// </summary>
        [XmlIgnore]
        public T valueX;
        [XmlIgnore]
        public T valueY;
        [XmlIgnore]
        public T valueZ;

        public ItemTimeSpanPoint3DBase() : base() { }
        public ItemTimeSpanPoint3DBase(T valueX, T valueY, T valueZ)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        /// <summary>
        /// Sets only the time; X, Y and Z stay at default(T), which is null for String and 0 or
        /// false otherwise.
        /// </summary>
        public ItemTimeSpanPoint3DBase(TimeSpan time) : base(time) { }
        public ItemTimeSpanPoint3DBase(T valueX, T valueY, T valueZ, TimeSpan time) : base(time)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        protected override void InitExt()
        {
            // Each nameValue must match the key used by the corresponding XML property and by the
            // base conversion methods. The setter casts unbox exactly T, so a value of another
            // boxed type, such as an int for a Double item, throws InvalidCastException.
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo(){ dataType = ConvertInfo.EnumValueType.Time, nameValue = "T", type = typeof(TimeSpan),
                    delegateGetValue = () => time ,
                    delegateSetValue = (object valueObj) => { time = (TimeSpan)valueObj;} },
                new ConvertInfo(){ dataType = ConvertInfo.EnumValueType.Value, nameValue = "Vx", type = typeof(T),
                delegateGetValue = () => valueX ,
                delegateSetValue = (object valueObj) => { valueX = (T)valueObj;} },
                new ConvertInfo(){ dataType = ConvertInfo.EnumValueType.Value, nameValue = "Vy", type = typeof(T),
                delegateGetValue = () => valueY ,
                delegateSetValue = (object valueObj) => { valueY = (T)valueObj;} },
                new ConvertInfo(){ dataType = ConvertInfo.EnumValueType.Value, nameValue = "Vz", type = typeof(T),
                delegateGetValue = () => valueZ ,
                delegateSetValue = (object valueObj) => { valueZ = (T)valueObj;} },
            };
        }

        [XmlAttribute("Vx")]
        public string ValueXXml
        {
            // Evaluated on every serialization; when reading XML the setter receives the attribute
            // text and hands it to ValueFromString under the Vx key.
            get { string strOut; ValueToString("Vx", out strOut, DataConvert.EnumStringFormat.XmlSmall); return strOut; }
            set { ValueFromString("Vx", value, DataConvert.EnumStringFormat.XmlSmall); }
        }
        [XmlAttribute("Vy")]
        public string ValueYXml
        {
            get { string strOut; ValueToString("Vy", out strOut, DataConvert.EnumStringFormat.XmlSmall); return strOut; }
            set { ValueFromString("Vy", value, DataConvert.EnumStringFormat.XmlSmall); }
        }
        [XmlAttribute("Vz")]
        public string ValueZXml
        {
            get { string strOut; ValueToString("Vz", out strOut, DataConvert.EnumStringFormat.XmlSmall); return strOut; }
            set { ValueFromString("Vz", value, DataConvert.EnumStringFormat.XmlSmall); }
        }

        /// <summary>
        /// Index 0 gives X, 1 gives Y and anything else, such as 2, 7 or -1, gives Z. For bool,
        /// true becomes 1.0 and false 0.0; a String such as "2.5" is parsed with the current
        /// culture, and a null String gives 0.
        /// </summary>
        public override double ValueAsDouble(int index)
        {
            if (index == 0) return System.Convert.ToDouble(valueX);
            else if (index == 1) return System.Convert.ToDouble(valueY);
            else return System.Convert.ToDouble(valueZ);
        }
    }

    /// <summary>
    /// Unlike the 2D subclasses, these constructors do not chain to the generic ones: the
    /// parameterless base constructor runs first, then the fields are assigned here.
    /// </summary>
    public class ItemTimeSpanPoint3DBool : ItemTimeSpanPoint3DBase<bool>
    {
        public ItemTimeSpanPoint3DBool() { }
        public ItemTimeSpanPoint3DBool(bool valueX, bool valueY, bool valueZ)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        /// <summary>
        /// time is assigned after the base constructors have finished, so it overwrites whatever
        /// default they set; the parameter is named timeSpan but lands in the inherited time field.
        /// </summary>
        public ItemTimeSpanPoint3DBool(bool valueX, bool valueY, bool valueZ, TimeSpan timeSpan)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            this.time = timeSpan;
        }
    }
    public class ItemTimeSpanPoint3DByte : ItemTimeSpanPoint3DBase<byte>
    {
        public ItemTimeSpanPoint3DByte() { }
        public ItemTimeSpanPoint3DByte(byte valueX, byte valueY, byte valueZ)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        public ItemTimeSpanPoint3DByte(byte valueX, byte valueY, byte valueZ, TimeSpan timeSpan)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            this.time = timeSpan;
        }
    }
    public class ItemTimeSpanPoint3DInt32 : ItemTimeSpanPoint3DBase<Int32>
    {
        public ItemTimeSpanPoint3DInt32() { }
        public ItemTimeSpanPoint3DInt32(Int32 valueX, Int32 valueY, Int32 valueZ)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        public ItemTimeSpanPoint3DInt32(Int32 valueX, Int32 valueY, Int32 valueZ, TimeSpan timeSpan)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            this.time = timeSpan;
        }
    }
    public class ItemTimeSpanPoint3DInt64 : ItemTimeSpanPoint3DBase<Int64>
    {
        public ItemTimeSpanPoint3DInt64() { }
        public ItemTimeSpanPoint3DInt64(Int64 valueX, Int64 valueY, Int64 valueZ)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        public ItemTimeSpanPoint3DInt64(Int64 valueX, Int64 valueY, Int64 valueZ, TimeSpan timeSpan)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            this.time = timeSpan;
        }
    }
    public class ItemTimeSpanPoint3DDouble : ItemTimeSpanPoint3DBase<Double>
    {
        public ItemTimeSpanPoint3DDouble() { }
        public ItemTimeSpanPoint3DDouble(Double valueX, Double valueY, Double valueZ)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        public ItemTimeSpanPoint3DDouble(Double valueX, Double valueY, Double valueZ, TimeSpan timeSpan)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            this.time = timeSpan;
        }
    }
    /// <summary>
    /// With String components, the parameterless constructor leaves X, Y and Z null, and
    /// ValueAsDouble then returns 0 for each.
    /// </summary>
    public class ItemTimeSpanPoint3DString : ItemTimeSpanPoint3DBase<String>
    {
        public ItemTimeSpanPoint3DString() { }
        public ItemTimeSpanPoint3DString(String valueX, String valueY, String valueZ)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        public ItemTimeSpanPoint3DString(String valueX, String valueY, String valueZ, TimeSpan timeSpan)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
            this.time = timeSpan;
        }
    }
}
