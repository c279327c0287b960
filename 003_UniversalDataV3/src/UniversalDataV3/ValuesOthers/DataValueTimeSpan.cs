/*
 * Holds a single TimeSpan value. It uses the same pattern as the other single-value types:
 * conversion key V and XML attribute V. It adds Clone and a CopyTo that copies the base data first
 * and then the span.
 */
using System;
using UniversalDataV3.Constants;
using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;
using UniversalDataV3.Convert;
using UniversalDataV3.Exceptions;
using UniversalDataV3.Values;
using System.Xml.Serialization;
using System.Windows;

namespace UniversalDataV3.ValuesOthers
{
    /// <remarks>07.04.2017 22:53:25</remarks>
    /// <remarks>31.05.2019 21:11:18</remarks>
    /// <remarks>08.11.2020 16:27:28</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueTimeSpan : DataValueExtBase
    {
        /// <summary>
        /// Not initialized, so it starts as TimeSpan.Zero.
        /// </summary>
        private TimeSpan value;

        public DataValueTimeSpan() : base(EnumDataValueType.TimeSpan)
        { }

        public DataValueTimeSpan(string name) : base(EnumDataValueType.TimeSpan, name)
        { }

        public DataValueTimeSpan(string name, TimeSpan value) : base(EnumDataValueType.TimeSpan, name)
        {
            this.value = value;
        }

        public DataValueTimeSpan(DataValueTimeSpan source) : base(source)
        {
            value = source.value;
        }

        /// <remarks>08.11.2020 15:38:55</remarks>
        protected override void InitExt()
        {
            // The setter lambda casts straight to TimeSpan and does not set change, unlike the
            // Value property.
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo()         {dataType = ConvertInfo.EnumValueType.Value, nameValue = "V", type = typeof(TimeSpan), delegateGetValue = () => {return value;}, delegateSetValue = (valueObj) => {value = (TimeSpan)valueObj;}}
            };
        }
        
        [XmlIgnore]
        public TimeSpan Value { get { return value; } set { this.value = value; change = true; } }
        [XmlAttribute("V")]
        public string ValueXML { get { ValueToString("V", out string str, DataConvert.EnumStringFormat.XmlSmall); return str; } set { ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall); change = true; } }

        /// <summary>Создать клон данного элемента</summary>
        /// <remarks>05.04.2017 16:09:28</remarks>
        /// <remarks>07.04.2017 22:53:25</remarks>
        /// <remarks>08.11.2020 16:27:28</remarks>
        public override DataValueExtBase Clone()
        {
            // Relies on the copy constructor, which copies value after base(source).
            return new DataValueTimeSpan(this);
        }

        /// <remarks>31.05.2019 21:11:18</remarks>
        public override void CopyTo(DataValueExtBase target)
        {
            // Base data is copied first, so it is already in target even if the cast below fails.
            base.CopyTo(target);
            // If target is not a DataValueTimeSpan, the cast throws InvalidCastException. That
            // exception is caught and shown through DataExceptions.MessageDialog instead of
            // reaching the caller.
            try
            {
                ((DataValueTimeSpan)target).value = this.value;
            }
            catch (Exception ex)
            {
                DataExceptions.MessageDialog(ex.ToString(), "DataValuePrimitiveBase<T> [public override void CopyTo(DataValueExtBase target)]");
            }

        }
    }  
}
