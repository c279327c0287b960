/*
 * The base for items keyed by a duration. The duration is held as a TimeSpan that XmlSerializer
 * ignores, and it reaches XML as the attribute "T" through TimeSpanMillis, a whole count of
 * milliseconds stored in a UInt32. Going through TimeSpanMillis drops any part of a millisecond,
 * so a value written to XML and read back can differ from the original. GetInstance maps an
 * EnumDataValueType code to one of eighteen time-span classes: primitive, 2D and 3D variants for
 * bool, byte, int, long, double and string. ValueAsDouble returns 0 here for subclasses to
 * override.
 */
using System;
using System.Xml.Serialization;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.Exceptions;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    public class ItemTimeSpanValueBase : ItemAnyValueBase
    {
        /// <summary>
        /// Time span of value
        /// </summary>
        [XmlIgnore]
        public TimeSpan time;

        /// <summary>
        /// Time span of value in milliseconds
        /// </summary>
        [XmlAttribute("T")]
        public UInt32 TimeSpanMillis
        {
            // TotalMilliseconds is a double, and the cast truncates it. For example, 2.7505
            // seconds gives 2750. A negative span, or one longer than 4294967295 ms (about 49.7
            // days), is outside UInt32, and C# leaves the result of that cast unspecified in an
            // unchecked context.
            get { return (UInt32)time.TotalMilliseconds; }
            // The input is a whole number of milliseconds, so the span built here is exact.
            // Setting and then getting returns the same number.
            set { time = TimeSpan.FromMilliseconds(value); }
        }

        public ItemTimeSpanValueBase() : base()
        {
        }

        public ItemTimeSpanValueBase(TimeSpan time) : base()
        {
            // The span is stored as given, sub-millisecond ticks included; only the XML projection
            // drops them.
            this.time = time;
        }

        /// <summary>
        /// Return instance of object  by DataValueType
        /// </summary>
        /// <param name="type">DataDateTimeValueType</param>
        /// <returns></returns>
        /// <exception cref="DataExceptions">For unsupported type</exception>
        public static ItemTimeSpanValueBase GetInstance(EnumDataValueType type)
        {
            // It stays null when no case matches.
            System.Type valueType = null;

            switch (type)
            {
                case EnumDataValueType.ItmsTmsPrmBol: valueType = typeof(ItemTimeSpanPrimitiveBool); break;
                case EnumDataValueType.ItmsTmsPrmByt: valueType = typeof(ItemTimeSpanPrimitiveByte); break;
                case EnumDataValueType.ItmsTmsPrmI32: valueType = typeof(ItemTimeSpanPrimitiveInt32); break;
                case EnumDataValueType.ItmsTmsPrmI64: valueType = typeof(ItemTimeSpanPrimitiveInt64); break;
                case EnumDataValueType.ItmsTmsPrmDbl: valueType = typeof(ItemTimeSpanPrimitiveDouble); break;
                case EnumDataValueType.ItmsTmsPrmStr: valueType = typeof(ItemTimeSpanPrimitiveString); break;

                case EnumDataValueType.ItmsTmsPnt2DBol: valueType = typeof(ItemTimeSpanPoint2DBool); break;
                case EnumDataValueType.ItmsTmsPnt2DByt: valueType = typeof(ItemTimeSpanPoint2DByte); break;
                case EnumDataValueType.ItmsTmsPnt2DI32: valueType = typeof(ItemTimeSpanPoint2DInt32); break;
                case EnumDataValueType.ItmsTmsPnt2DI64: valueType = typeof(ItemTimeSpanPoint2DInt64); break;
                case EnumDataValueType.ItmsTmsPnt2DDbl: valueType = typeof(ItemTimeSpanPoint2DDouble); break;
                case EnumDataValueType.ItmsTmsPnt2DStr: valueType = typeof(ItemTimeSpanPoint2DString); break;

                case EnumDataValueType.ItmsTmsPnt3DBol: valueType = typeof(ItemTimeSpanPoint3DBool); break;
                case EnumDataValueType.ItmsTmsPnt3DByt: valueType = typeof(ItemTimeSpanPoint3DByte); break;
                case EnumDataValueType.ItmsTmsPnt3DI32: valueType = typeof(ItemTimeSpanPoint3DInt32); break;
                case EnumDataValueType.ItmsTmsPnt3DI64: valueType = typeof(ItemTimeSpanPoint3DInt64); break;
                case EnumDataValueType.ItmsTmsPnt3DDbl: valueType = typeof(ItemTimeSpanPoint3DDouble); break;
                case EnumDataValueType.ItmsTmsPnt3DStr: valueType = typeof(ItemTimeSpanPoint3DString); break;

                default:
                    // If DataExceptions.MessageDialog returns, valueType is still null and
                    // Activator.CreateInstance below throws ArgumentNullException.
                    DataExceptions.MessageDialog("Typ: " + type + " neni podporvan\n[DateTimeAndValueBase.GetInstance]", "!!! ItemTimeSpanValueBase - GetInstance() !!!");
                    break;

            }
            // Activator.CreateInstance needs a public parameterless constructor on the chosen
            // class, and the cast needs that class to derive from this base.
            return (ItemTimeSpanValueBase)System.Activator.CreateInstance(valueType);
        }

        /// <summary>
        /// return the value at the index, 0 for structural values
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public virtual double ValueAsDouble(int index)
        {
            // The default for items with no scalar value; the index is ignored.
            return 0;
        }      

    }
}
