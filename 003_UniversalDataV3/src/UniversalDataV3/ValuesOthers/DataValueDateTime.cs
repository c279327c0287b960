/*
 * Holds a single DateTime value. It exposes the value to the library's string conversion under the
 * key V, serializes it as the XML attribute V, and can be copied or cloned.
 */
using System;
using UniversalDataV3.Constants;
using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;
using UniversalDataV3.Convert;
using UniversalDataV3.Values;
using System.Xml.Serialization;
namespace UniversalDataV3.ValuesOthers
{
    /// <remarks>07.04.2017 22:53:25</remarks>
    /// <remarks>31.05.2019 20:45:50</remarks>
    /// <remarks>08.11.2020 15:24:36</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueDateTime : DataValueExtBase
    {
        /// <summary>
        /// Initialized when the object is created, so a parameterless or name-only instance holds
        /// its creation time, not DateTime.MinValue.
        /// </summary>
        private DateTime value = DateTime.Now;

        public DataValueDateTime() : base(EnumDataValueType.DateTime)
        { }

        public DataValueDateTime(string name) : base(EnumDataValueType.DateTime, name)
        { }

        public DataValueDateTime(string name, DateTime value) : base(EnumDataValueType.DateTime, name)
        {
            this.value = value;
        }

        public DataValueDateTime(DataValueDateTime source) : base(source)
        {
            value = source.value;
        }

        protected override void InitExt()
        {
            // The lambdas capture this instance, so the entry reads and writes this object's
            // field. The setter cast throws InvalidCastException unless it receives a boxed
            // DateTime, and it does not set change.
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "V", type = typeof(DateTime), delegateGetValue = () => {return value;}, delegateSetValue = (valueObj) => {value = (DateTime)valueObj;}}};
        }
        
        [XmlIgnore]
        public DateTime Value { get { return value; } set { this.value = value; change = true; } }
        /// <summary>
        /// Converts through the V entry in XmlSmall format in both directions; the setter also
        /// marks the value changed.
        /// </summary>
        [XmlAttribute("V")]
        public string ValueXML { get { ValueToString("V", out string str, DataConvert.EnumStringFormat.XmlSmall); return str; } set { ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall); change = true; } }

        /// <summary>Создать клон данного элемента</summary>
        /// <remarks>08.11.2020 15:45:43</remarks>
        public override DataValueExtBase Clone()
        {
            // Relies on the copy constructor, which copies value after base(source).
            return new DataValueDateTime(this);
        }
    }
}
