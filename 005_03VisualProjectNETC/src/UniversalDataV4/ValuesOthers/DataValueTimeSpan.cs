/*
 * Wraps a single TimeSpan as an extended data value, registering it under the key V so the base
 * conversion routines can format and parse it. ValueXML exposes it as the V XML attribute. Clone
 * makes a new object through the copy constructor. CopyTo writes into an existing target: the base
 * copies its state first, then the span is set.
 */
using System;
using System.Collections.Generic;
using UniversalDataV4.Constants;
using UniversalDataV4.Convert;
using UniversalDataV4.Exceptions;
using UniversalDataV4.Values;
using XmlSerial = System.Xml.Serialization;

namespace UniversalDataV4.ValuesOthers
{
    public class DataValueTimeSpan : DataValueExtBase
    {
        /// <summary>
        /// Defaults to TimeSpan.Zero when no value is given.
        /// </summary>
        private TimeSpan value;

        #region Инициализация.

        #region Конструкторы.
        public DataValueTimeSpan() : base(ConstantTypes.EnumDataValueType.TimeSpan)
        {
        }

        public DataValueTimeSpan(string name) : base(ConstantTypes.EnumDataValueType.TimeSpan, name)
        {
        }

        public DataValueTimeSpan(string name, TimeSpan value) : base(ConstantTypes.EnumDataValueType.TimeSpan, name)
        {
            this.value = value;
        }

        public DataValueTimeSpan(DataValueTimeSpan source) : base(source)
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
                    // The setter unboxes directly, so only a boxed TimeSpan is accepted.
                    dataType=ConvertInfo.EnumValueType.Value, nameValue="V", type=typeof(TimeSpan),
                    delegateGetValue=()=>{return this.value;},
                    delegateSetValue=(object valueObj)=>{this.value=(TimeSpan)valueObj;}
                }
            };
        }
        #endregion

        #region Выполнение операций.
        #region Допонительные функции.
        /// <summary>
        /// Writing through Value sets change. The conversion delegate and CopyTo assign the field
        /// directly and leave change as it was.
        /// </summary>
        [XmlSerial.XmlIgnore]
        public TimeSpan Value { get => value; set { this.value = value; change = true; } }
        #endregion
        #region  XML выгрузка
        // XML пробразователи
        [XmlSerial.XmlAttribute("V")]
        public string ValueXML { get { string valueStr = null; ValueToString("V", out valueStr, DataConvert.EnumStringFormat.XmlSmall); return valueStr; } set { ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall); change = true; } }
        #endregion

        #region Размножение документа. 
        public override DataValueExtBase Clone()
        {
            return new DataValueTimeSpan(this);
        }

        /// <summary>
        /// The base state is copied before the cast. If target is another DataValueExtBase
        /// subclass, the cast throws InvalidCastException after the base part has already been
        /// written. The exception is caught and passed to DataExceptions.MessageDialog, not
        /// rethrown.
        /// </summary>
        public override void CopyTo(DataValueExtBase target)
        {
            base.CopyTo(target);

            try
            {
                ((DataValueTimeSpan)target).value = value;
            }
            catch (Exception exce)
            {
                Exceptions.DataExceptions.MessageDialog(exce.ToString(), "DataValuePrimitiveBase<T> [public override void CopyTo(DataValueExtBase target)]");
            }
        }
        #endregion

        #endregion
    }
}
