/*
 * Time-stamped single values: ItemTimeSpanPrimitiveBase<T> adds one value of type T to the
 * non-generic ItemTimeSpanPrimitiveBase, and six subclasses fix T to bool, byte, Int32, Int64,
 * Double and String. InitExt registers two ConvertInfo entries, "T" for the time and "V" for the
 * value. ValueXml writes and reads the value as the XML attribute V by passing that key to the
 * base conversion methods.
 */
using System;
using UniversalDataV4.Exceptions;
using System.Xml.Serialization;
using UniversalDataV4.Convert;

namespace UniversalDataV4.ValuesItems
{
    public class ItemTimeSpanPrimitiveBase<T> : ItemTimeSpanPrimitiveBase
    {
        [XmlIgnore]
        public T value;

        /// <summary>
        /// Leaves value at default(T): false, 0, or null for String, and the time at the base
        /// default.
        /// </summary>
        public ItemTimeSpanPrimitiveBase()
        {
        }
        public ItemTimeSpanPrimitiveBase(TimeSpan time) : base(time)
        {
        }
        /// <summary>
        /// Does not set the time, so it keeps the base default.
        /// </summary>
        public ItemTimeSpanPrimitiveBase(T value)
        {
            this.value = value;
        }
        public ItemTimeSpanPrimitiveBase(T value, TimeSpan time) : base(time)
        {
            this.value = value;
        }

        protected override void InitExt()
        {
            // The setter casts unbox exactly T, and the "V" key here is the one ValueXml looks up.
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo(){ dataType = ConvertInfo.EnumValueType.Time, nameValue = "T", type = typeof(TimeSpan),
                    delegateGetValue = () => time ,
                    delegateSetValue = (object valueObj) => { time = (TimeSpan)valueObj;} },
                new ConvertInfo(){ dataType = ConvertInfo.EnumValueType.Value, nameValue = "V", type = typeof(T),
                    delegateGetValue = () => value ,
                    delegateSetValue = (object valueObj) => { value = (T)valueObj;} }
            };
        }

        [XmlAttribute("V")]
        public string ValueXml
        {
            // Every XML attribute property in these item classes uses the XmlSmall format.
            get { string strOut; ValueToString("V", out strOut, DataConvert.EnumStringFormat.XmlSmall);   return strOut; }
            set { ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall); }
        }

        /// <summary>
        /// The index is ignored because there is only one value; bool gives 1 or 0, a String is
        /// parsed with the current culture, and null gives 0.
        /// </summary>
        public override double ValueAsDouble(int index) { return System.Convert.ToDouble(value); }
    }

    /// <summary>
    /// Concrete forms that pin T and only forward to the generic constructors.
    /// </summary>
    public class ItemTimeSpanPrimitiveBool : ItemTimeSpanPrimitiveBase<bool>
    {
        public ItemTimeSpanPrimitiveBool() { }
        public ItemTimeSpanPrimitiveBool(bool value) : base(value) { }
        public ItemTimeSpanPrimitiveBool(bool value, TimeSpan time) : base(value ,time) { }
    }
    public class ItemTimeSpanPrimitiveByte : ItemTimeSpanPrimitiveBase<byte>
    {
        public ItemTimeSpanPrimitiveByte() { }
        public ItemTimeSpanPrimitiveByte(byte value) : base(value) { }
        public ItemTimeSpanPrimitiveByte(byte value, TimeSpan time) : base(value, time) { }
    }
    public class ItemTimeSpanPrimitiveInt32 : ItemTimeSpanPrimitiveBase<Int32>
    {
        public ItemTimeSpanPrimitiveInt32() { }
        public ItemTimeSpanPrimitiveInt32(Int32 value) : base(value) { }
        public ItemTimeSpanPrimitiveInt32(Int32 value, TimeSpan time) : base(value, time) { }
    }
    public class ItemTimeSpanPrimitiveInt64 : ItemTimeSpanPrimitiveBase<Int64>
    {
        public ItemTimeSpanPrimitiveInt64() { }
        public ItemTimeSpanPrimitiveInt64(Int64 value) : base(value) { }
        public ItemTimeSpanPrimitiveInt64(Int64 value, TimeSpan time) : base(value, time) { }
    }
    public class ItemTimeSpanPrimitiveDouble : ItemTimeSpanPrimitiveBase<Double>
    {
        public ItemTimeSpanPrimitiveDouble() { }
        public ItemTimeSpanPrimitiveDouble(Double value) : base(value) { }
        public ItemTimeSpanPrimitiveDouble(Double value, TimeSpan time) : base(value, time) { }
    }
    public class ItemTimeSpanPrimitiveString : ItemTimeSpanPrimitiveBase<String>
    {
        public ItemTimeSpanPrimitiveString() { }
        public ItemTimeSpanPrimitiveString(String value) : base(value) { }
        public ItemTimeSpanPrimitiveString(String value, TimeSpan time) : base(value, time) { }
    }
}
