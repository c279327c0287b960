/*
 * Holds one value of type T under the inherited long Number. InitExt publishes two conversion
 * entries: "T" reads and writes Number as a long, and "V" reads and writes the value as T. The
 * value field is hidden from XmlSerializer and reaches XML as attribute "V" through ValueXml,
 * which calls ValueToString and ValueFromString with that key in the XmlSmall format. Number is
 * written as attribute "T" by the base class. ValueAsDouble converts the single value and ignores
 * the index.
 */
using System;
using System.Xml.Serialization; using UniversalDataV4.Convert;
using UniversalDataV4.Exceptions;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// For convert:
    /// Number to: nameValue="T" pople: Valje, inicilina value name
    /// Value to: nameValue="V"
    /// </summary>
    public class ItemNumberPrimitiveBase<T> : ItemNumberPrimitiveBase
    {
        /// <summary>
        /// Value
        /// </summary>
        [XmlIgnore]
        public T value;

        #region Konstruktors...
        public ItemNumberPrimitiveBase() : base()
        {
        }

        public ItemNumberPrimitiveBase(long number) : base(number)
        {
        }

        /// <summary>
        /// Number keeps its default of 0 here.
        /// </summary>
        public ItemNumberPrimitiveBase(T value) : base()
        {
            this.value = value;
        }

        public ItemNumberPrimitiveBase(T value, long number) : base(number)
        {
            this.value = value;
        }
        #endregion.

        protected override void InitExt()
        {
            // name named 'T'

            converInfos = new ConvertInfo[]
            {
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Default,
                    nameValue = "T", // for xml
                    type = typeof(long),
                    delegateGetValue = ()=> { return Number; },
                    delegateSetValue = (object valueObj)=>
                    {
                        // An unboxing cast: only a boxed long passes, and a boxed int throws
                        // InvalidCastException.
                        Number = (long)valueObj;
                    },
               }
                , new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "V", // for xml
                    type = typeof(T),
                    delegateGetValue = ()=> {return value; },
                    delegateSetValue = (object valueObj)=>
                    {
                        // For a value-type T, the boxed object must be exactly T; for a string T,
                        // null is accepted.
                        value =(T)valueObj;
                    },
                }
            };

        }

        [XmlAttribute("V")]
        public string ValueXml
        {
            get
            {
                string text = null;
                // The key "V" must match the nameValue registered in InitExt, or no entry serves
                // this attribute.
                ValueToString("V", out text, DataConvert.EnumStringFormat.XmlSmall);
                return text;
            }
            set
            {
                ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }

        /// <summary>
        /// return the value at the index, 0 for structural values
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override double ValueAsDouble(int index)
        {
            // The index is ignored. For example, true gives 1 and the string "2.5" is parsed with
            // the current culture, so under a comma-decimal culture it can throw or give another
            // number.
            return System.Convert.ToDouble(value);
        }


    }
}
