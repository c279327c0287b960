/*
 * Time-stamped two-component values: ItemTimeSpanPoint2DGener<T> stores an X and a Y of type T
 * next to the inherited time, and the concrete subclasses fix T to bool, byte, Int32, Int64,
 * Double or String. InitExt publishes the time and both components as ConvertInfo entries keyed
 * "T", "Vx" and "Vy". Each entry has getter and setter delegates over the live fields of the
 * instance. The XML attribute properties pass those same keys to ValueToString and
 * ValueFromString, so the raw fields never reach XML directly. ValueAsDouble gives numeric access
 * to one component by index.
 */
using System;
using System.Xml.Serialization;
using UniversalDataV4.Convert;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// Non-generic base that lets 2D items of any component type be held as one type; it only
    /// forwards the optional time to ItemTimeSpanValueBase.
    /// </summary>
    public class ItemTimeSpanPoint2DBase : ItemTimeSpanValueBase
    {
        public ItemTimeSpanPoint2DBase() : base(){}
        public ItemTimeSpanPoint2DBase(TimeSpan time) : base(time) { }
    }

    public class ItemTimeSpanPoint2DGener<T> : ItemTimeSpanPoint2DBase
    {
        /// <summary>
        /// Ignored by XmlSerializer; the component reaches XML only as the string attribute Vx
        /// produced by ValueXXml.
        /// </summary>
        [XmlIgnore]
        public T valueX;
        [XmlIgnore]
        public T valueY;

        public ItemTimeSpanPoint2DGener() : base(){}

        /// <summary>
        /// Chains to the parameterless base constructor, so the time keeps whatever default that
        /// constructor leaves.
        /// </summary>
        public ItemTimeSpanPoint2DGener(T valueX, T valueY)
        {
            this.valueX = valueX;
            this.valueY = valueY;
        }
        public ItemTimeSpanPoint2DGener(T valueX, T valueY, TimeSpan time) : base(time)
        {
            this.valueX = valueX;
            this.valueY = valueY;
        }
        protected override void InitExt()
        {
            // The nameValue strings are the lookup keys used by ValueXXml, ValueYXml and the base
            // conversion calls, so renaming one here breaks the matching attribute. The setter
            // casts unbox exactly T, so for example an int boxed for an Int64 item throws
            // InvalidCastException.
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
            };
        }

        [XmlAttribute("Vx")]
        public string ValueXXml
        {
            // Converts Vx in the XmlSmall format on every read; the text comes back through the
            // out parameter.
            get { string strOut; ValueToString("Vx", out strOut, DataConvert.EnumStringFormat.XmlSmall); return strOut; }
            set { ValueFromString("Vx", value, DataConvert.EnumStringFormat.XmlSmall); }
        }
        [XmlAttribute("Vy")]
        public string ValueYXml
        {
            get { string strOut; ValueToString("Vy", out strOut, DataConvert.EnumStringFormat.XmlSmall); return strOut; }
            set { ValueFromString("Vy", value, DataConvert.EnumStringFormat.XmlSmall); }
        }

        public override double ValueAsDouble(int index)
        {
            if(index == 0) return System.Convert.ToDouble(valueX); else return System.Convert.ToDouble(valueY);
        }
    }

    /// <summary>
    /// Concrete forms that pin T; each constructor only forwards to the generic one.
    /// </summary>
    public class ItemTimeSpanPoint2DBool : ItemTimeSpanPoint2DGener<bool>
    {
        public ItemTimeSpanPoint2DBool(){ }
        public ItemTimeSpanPoint2DBool(bool valueX, bool valueY) : base(valueX, valueY){ }
        public ItemTimeSpanPoint2DBool(bool valueX, bool valueY, TimeSpan time) : base(valueX, valueY, time){ }
    }
    public class ItemTimeSpanPoint2DByte : ItemTimeSpanPoint2DGener<byte>
    {
        public ItemTimeSpanPoint2DByte() { }
        public ItemTimeSpanPoint2DByte(byte valueX, byte valueY): base(valueX, valueY) { }
        public ItemTimeSpanPoint2DByte(byte valueX, byte valueY, TimeSpan time) : base(valueX, valueY, time) { }
    }
    public class ItemTimeSpanPoint2DInt32 : ItemTimeSpanPoint2DGener<Int32>
    {
        public ItemTimeSpanPoint2DInt32() { }
        public ItemTimeSpanPoint2DInt32(Int32 valueX, Int32 valueY) : base(valueX, valueY) { }
        public ItemTimeSpanPoint2DInt32(Int32 valueX, Int32 valueY, TimeSpan time) : base(valueX, valueY, time) { }
    }
    public class ItemTimeSpanPoint2DInt64 : ItemTimeSpanPoint2DGener<Int64>
    {
        public ItemTimeSpanPoint2DInt64() { }
        public ItemTimeSpanPoint2DInt64(Int64 valueX, Int64 valueY) : base(valueX, valueY) { }
        public ItemTimeSpanPoint2DInt64(Int64 valueX, Int64 valueY, TimeSpan time) : base(valueX, valueY, time) { }
    }
    public class ItemTimeSpanPoint2DDouble : ItemTimeSpanPoint2DGener<Double>
    {
        public ItemTimeSpanPoint2DDouble() { }
        public ItemTimeSpanPoint2DDouble(Double valueX, Double valueY) : base(valueX, valueY) { }
        public ItemTimeSpanPoint2DDouble(Double valueX, Double valueY, TimeSpan time) : base(valueX, valueY, time) { }
    }
    public class ItemTimeSpanPoint2DString : ItemTimeSpanPoint2DGener<String>
    {
        public ItemTimeSpanPoint2DString() { }
        public ItemTimeSpanPoint2DString(String valueX, String valueY) : base(valueX, valueY) { }
        public ItemTimeSpanPoint2DString(String valueX, String valueY, TimeSpan time) : base(valueX, valueY, time) { }
    }
}
