/*
 * Wraps a single DateTime as an extended data value that reads and writes through the conversion
 * table of DataValueExtBase. InitExt registers one entry named V whose delegates get and set the
 * private field. ValueXML passes that same key to ValueToString and ValueFromString to turn the
 * value into the V XML attribute and back. The typed Value property sets change on every write,
 * and Clone builds a copy through the copy constructor.
 */
using System;
using UniversalDataV4.Constants;
using UniversalDataV4.Convert;
using UniversalDataV4.Values;
using XmlSerial = System.Xml.Serialization;

namespace UniversalDataV4.ValuesOthers
{
    public class DataValueDateTime : DataValueExtBase
    {
        /// <summary>
        /// When no value is passed, this starts at the local time of construction, not
        /// DateTime.MinValue.
        /// </summary>
        private DateTime value = DateTime.Now;

        #region Инициализация.

        #region Конструкторы.
        public DataValueDateTime() : base(ConstantTypes.EnumDataValueType.DateTime)
        {
        }

        public DataValueDateTime(string name) : base(ConstantTypes.EnumDataValueType.DateTime, name)
        {
        }

        public DataValueDateTime(string name, DateTime value) : base(ConstantTypes.EnumDataValueType.DateTime, name)
        {
            this.value = value;
        }

        public DataValueDateTime(DataValueDateTime source) : base(source)
        {
            value = source.value;
        }
        #endregion

        protected override void InitExt()
        {
            converInfos = new ConvertInfo[]
            {
                new ConvertInfo()
                {
                    // The setter unboxes directly, so only a boxed DateTime is accepted; any other
                    // object type throws InvalidCastException.
                    dataType=ConvertInfo.EnumValueType.Value, nameValue="V", type=typeof(DateTime),
                    delegateGetValue=()=>{return this.value;},
                    delegateSetValue=(object valueObj)=>{this.value=(DateTime)valueObj;}
                }
            };
        }
        #endregion

        #region Выполнение операций.
        #region Допонительные функции.
        [XmlSerial.XmlIgnore]
        public DateTime Value { get => value; set { this.value = value; change = true; } }
        #endregion
        #region  XML выгрузка
        // XML пробразователи
        [XmlSerial.XmlAttribute("V")]
        public string ValueXML { get { string valueStr = null; ValueToString("V", out valueStr, DataConvert.EnumStringFormat.XmlSmall); return valueStr; } set { ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall); change = true; } }
        #endregion

        #region Размножение документа. 
        public override DataValueExtBase Clone()
        {
            return new DataValueDateTime(this);
        }
        #endregion

        #endregion
    }
}
