/*
 * Holds a point in time alongside a value and turns a value-type code into a concrete timed item.
 * The time lives in a public field that XML serialization skips. It is written and read instead as
 * the "T" attribute, through a fixed text pattern. The static factory picks a concrete type from
 * the code and builds it by reflection from a value string and a time string. The virtual members
 * give fallback results that derived items can override.
 */
using System;
using System.Xml.Serialization;
using UniversalDataV4.Constants;
using UniversalDataV4.Exceptions;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    public class ItemDateTimeValueBase : ItemAnyValueBase
    {
        [XmlIgnore]
        public DateTime time;

        public ItemDateTimeValueBase()
        {

        }

        public ItemDateTimeValueBase(DateTime time)
        {
            this.time = time;
        }

        [XmlAttribute("T")]
        public virtual string DateTimeAsString
        {
            // Getter and setter share one pattern, so text round-trips to whole milliseconds.
            // Literal letters y, m, d, h, m and s follow each field, and three millisecond digits
            // end it. Ticks below a millisecond are dropped.
            get { return time.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff"); }
            // ParseExact throws FormatException unless the text matches the pattern exactly. The
            // parsed value has DateTimeKind.Unspecified whatever kind was written.
            set { time = DateTime.ParseExact(value, "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null); }
        }

        #region Class members
        // Tovarni metoda na vytvareni instanci
        public static ItemDateTimeValueBase GetInstance(ConstantTypes.EnumDataValueType type, string valueStr, string dateTimeStr)
        {
            Type t = null;
            // Only single element codes are listed; a code combined with container flags matches
            // no case.
            switch (type)
            {
                case ConstantTypes.EnumDataValueType.Bol:
                    t = typeof(ItemDateTimePrimitiveBool);
                    break;
                case ConstantTypes.EnumDataValueType.Byt:
                    t = typeof(ItemDateTimePrimitiveByte);
                    break;
                case ConstantTypes.EnumDataValueType.I32:
                    t = typeof(ItemDateTimePrimitiveInt32);
                    break;
                case ConstantTypes.EnumDataValueType.I64:
                    t = typeof(ItemDateTimePrimitiveInt64);
                    break;
                case ConstantTypes.EnumDataValueType.Dbl:
                    t = typeof(ItemDateTimePrimitiveDouble);
                    break;
                case ConstantTypes.EnumDataValueType.Str:
                    t = typeof(ItemDateTimePrimitiveString);
                    break;

                case ConstantTypes.EnumDataValueType.I8:
                    t = typeof(ItemDateTimePrimitiveInt8);
                    break;
                case ConstantTypes.EnumDataValueType.I16:
                    t = typeof(ItemDateTimePrimitiveInt16);
                    break;
                case ConstantTypes.EnumDataValueType.U16:
                    t = typeof(ItemDateTimePrimitiveUInt16);
                    break;
                case ConstantTypes.EnumDataValueType.U32:
                    t = typeof(ItemDateTimePrimitiveUInt32);
                    break;
                case ConstantTypes.EnumDataValueType.U64:
                    t = typeof(ItemDateTimePrimitiveUInt64);
                    break;
                case ConstantTypes.EnumDataValueType.Sgl:
                    t = typeof(ItemDateTimePrimitiveSingle);
                    break;

                // Unlisted codes show a message dialog instead of choosing a type.
                default:
                    DataExceptions.MessageDialog("Typ: " + type.ToString() + " neni podporvan\n[DateTimeAndValueBase.GetInstance]", "!!! Nerozpoznany typ !!!");
                    break;
            }

            // The chosen type must have a public constructor taking two strings, value first and
            // time second. It must also derive from this class, or the cast throws
            // InvalidCastException.
            return (ItemDateTimeValueBase)Activator.CreateInstance(t, new object[] { valueStr, dateTimeStr });
        }

        /// <summary>
        /// Returns the current clock time, not the stored time field, unless a derived class
        /// overrides it.
        /// </summary>
        public virtual DateTime DateTime
        {
            get { return DateTime.Now; }
        }

        public virtual double ValueAsDouble()
        {
            return 0;
        }

        /// <summary>
        /// Without an override every index yields Double.MaxValue, while the parameterless overload
        /// yields 0.
        /// </summary>
        public virtual double ValueAsDouble(int index)
        {
            return Double.MaxValue;
        }
        #endregion
    }
}
