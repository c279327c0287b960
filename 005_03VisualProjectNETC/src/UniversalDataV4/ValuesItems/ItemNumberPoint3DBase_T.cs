/*
 * Holds three coordinates of type T beside the inherited long Number. InitExt publishes four
 * conversion entries: "T" for Number as a long, and "Vx", "Vy" and "Vz" for the coordinates as T.
 * The coordinate fields are hidden from XmlSerializer. They reach XML as the attributes Vx, Vy and
 * Vz through string properties, which call ValueToString and ValueFromString in the XmlSmall
 * format with the matching key. Number keeps its own attribute "T" from the base class.
 * ValueAsDouble selects one coordinate by index 0 to 2.
 */
using System;
using System.Xml.Serialization;
using UniversalDataV4.Convert;
using UniversalDataV4.Exceptions;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    ///  For convert:
    /// Number to: nameValue="T" pople: Valje, inicilina value name
    /// ValueX to: nameValue="Vx"
    /// ValueY to: nameValue="Vy"
    /// ValueZ to: nameValue="Vz"
    /// </summary>
    public class ItemNumberPoint3DBase<T> : ItemNumberPoint3DBase
    {
        /// <summary>
        /// Value for name X
        /// </summary>
        [XmlIgnore]
        public T valueX;
        /// <summary>
        /// Value for name Y
        /// </summary>
        [XmlIgnore]
        public T valueY;
        /// <summary>
        /// Value for name Z
        /// </summary>
        [XmlIgnore]
        public T valueZ;

 
        #region Konstruktors...
        public ItemNumberPoint3DBase() : base()
        {
        }

        /// <summary>
        /// Number keeps its default of 0 because the base parameterless constructor does not set
        /// it.
        /// </summary>
        public ItemNumberPoint3DBase(T valueX, T valueY, T valueZ) : base()
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }

        public ItemNumberPoint3DBase(long number) : base(number)
        {
        }

        public ItemNumberPoint3DBase(T valueX, T valueY, T valueZ, long number) : base(number)
        {
            this.valueX = valueX;
            this.valueY = valueY;
            this.valueZ = valueZ;
        }
        #endregion.



        /// <summary>
        /// The lambdas capture this, so conversions always read and write the live fields,
        /// whichever constructor ran.
        /// </summary>
        protected override void InitExt()
        {
            // name named 'T'

            converInfos = new ConvertInfo[]
            {
                new ConvertInfo()
                {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "T", // for xml
                    type = typeof(long),
                    delegateGetValue = ()=> { return Number; },
                    delegateSetValue = (object valueObj)=>
                    {
                        // An unboxing cast: the object must be a boxed long exactly, and a boxed
                        // int throws InvalidCastException.
                        Number = (long) valueObj;
                    },
               }

              ,new ConvertInfo()
              {
                     dataType = ConvertInfo.EnumValueType.Value,
                     nameValue = "Vx", // for xml
                     type = typeof(T),
                     delegateGetValue = ()=> {return valueX; },
                     delegateSetValue = (object valueObj)=>
                     {
                         // For a value-type T, this unboxing cast needs the exact T; for a string
                         // T, it also accepts null.
                         valueX = (T)valueObj;
                     },
              },

              new ConvertInfo()
              {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "Vy", // for xml
                    type = typeof(T),
                    delegateGetValue = ()=> {return valueY; },
                    delegateSetValue = (object valueObj)=>
                    {
                        // This cast has the same exact-type rule as Vx.
                        valueY = (T)valueObj;
                    },
              },
              
              new ConvertInfo()
              {
                    dataType = ConvertInfo.EnumValueType.Value,
                    nameValue = "Vz", // for xml
                    type = typeof(T),
                    delegateGetValue = ()=> {return valueZ; },
                    delegateSetValue = (object valueObj)=>
                    {
                       // This cast has the same exact-type rule as Vx.
                       valueZ =(T)valueObj;
                    },
              }
            };         
        }


        /// <summary>
        /// The attribute name and the key passed to ValueToString and ValueFromString must both
        /// match the "Vx" entry registered in InitExt.
        /// </summary>
        [XmlAttribute("Vx")]
        public string ValueXXml
        {
            get
            {
                string text = null;
                // Serialises valueX into compact XML text through the registered entry.
                ValueToString("Vx", out text, DataConvert.EnumStringFormat.XmlSmall);
                return text;
            }
            set
            {
                // Parses the attribute text back into valueX during deserialisation.
                ValueFromString("Vx", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }

        /// <summary>
        /// This property is wired to the "Vy" entry the same way Vx is.
        /// </summary>
        [XmlAttribute("Vy")]
        public string ValueYXml
        {
            get
            {
                string text = null;
                ValueToString("Vy", out text, DataConvert.EnumStringFormat.XmlSmall);
                return text;
            }
            set
            {
                ValueFromString("Vy", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }

        /// <summary>
        /// This property is wired to the "Vz" entry the same way Vx is.
        /// </summary>
        [XmlAttribute("Vz")]
        public string ValueZXml
        {
            get
            {
                string text = null;
                ValueToString("Vz", out text, DataConvert.EnumStringFormat.XmlSmall);
                return text;
            }
            set
            {
                ValueFromString("Vz", value, DataConvert.EnumStringFormat.XmlSmall);
            }
        }

        /// <summary>
        /// return the value at the index, 0 for structural values
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public override double ValueAsDouble(int index)
        {
            // For example, with the point (1, 2, 3), index 2 gives 3.0, while index 3 or -1 falls
            // to the default and gives 0. For a string T, the coordinate is parsed with the
            // current culture, and text that is not a number throws FormatException.
            switch (index)
            {
                case 0:
                    return System.Convert.ToDouble(valueX);
                case 1:
                    return System.Convert.ToDouble(valueY);
                case 2:
                    return System.Convert.ToDouble(valueZ);
                default:
                    break;
            }
            return 0;
        }
    }
}
