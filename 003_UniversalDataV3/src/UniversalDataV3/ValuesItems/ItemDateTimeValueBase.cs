using System;
using System.Xml.Serialization;
using UniversalDataV3.Constants;
using UniversalDataV3.Identifiers;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
	/// <summary>
	/// základní přídavná hodnota
	/// obsahuje čas reálný s přesností mikrosekund
	/// </summary>
	public class ItemDateTimeValueBase:ItemAnyValueBase
	{
		public ItemDateTimeValueBase()
		{

		}
		/// <summary>
		/// Stores the given time unchanged, including its DateTimeKind.
		/// </summary>
		public ItemDateTimeValueBase(DateTime time)
		{
			this.time = time;
		}

		/// <summary>
		/// reálný čas zapsání hodnoty s přesností mikrosekund, sekundy
		/// </summary>
		[XmlIgnore]
		public DateTime time;


		/// <summary>
		/// k zapsání do XML
		/// </summary>
		[XmlAttribute("T")]
		public virtual string DateTimeAsString
		{
			get
			{
				// Only three fraction digits (milliseconds) are written, so ticks below a
				// millisecond are lost on a round trip, and DateTimeKind is not stored.
				return time.ToString("yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff");
			}
			set
			{
				// The text must match the same pattern exactly, or FormatException is thrown. A
				// null value throws ArgumentNullException, and the result has Kind Unspecified.
				time = DateTime.ParseExact(value, "yyyy'y'MM'm'dd'd' HH'h'mm'm'ss's'fff", null);
			}
		}
		/// <summary>
		/// pouze seznam stanovených typů
		/// </summary>
		/// <returns></returns>
		public static ItemDateTimeValueBase GetInstance(ConstantTypes.EnumDataValueType type, string valueStr, string dateTimeStr)
		{
			Type t = null;
			// Only the exact element values listed match; a value with other flags combined falls
			// to default.
			switch (type)
			{
				case ConstantTypes.EnumDataValueType.Bool:
					t = typeof(ItemDateTimePrimitiveBool);
					break;
				case ConstantTypes.EnumDataValueType.Byte:
					t = typeof(ItemDateTimePrimitiveByte);
					break;
				case ConstantTypes.EnumDataValueType.Int32:
					t = typeof(ItemDateTimePrimitiveInt32);
					break;
				case ConstantTypes.EnumDataValueType.Int64:
					t = typeof(ItemDateTimePrimitiveInt64);
					break;
				case ConstantTypes.EnumDataValueType.Double:
					t = typeof(ItemDateTimePrimitiveDouble);
					break;
				case ConstantTypes.EnumDataValueType.String:
					t = typeof(ItemDateTimePrimitiveString);
					break;
				case ConstantTypes.EnumDataValueType.Int8: 
					t = typeof(ItemDateTimePrimitiveInt8);
					break;
				case ConstantTypes.EnumDataValueType.Int16: 
					t = typeof(ItemDateTimePrimitiveInt16);
					break;
				case ConstantTypes.EnumDataValueType.UInt16:
					t = typeof(ItemDateTimePrimitiveUInt16);
					break;
				case ConstantTypes.EnumDataValueType.UInt32: 
					t = typeof(ItemDateTimePrimitiveUInt32);
					break;
				case ConstantTypes.EnumDataValueType.UInt64: 
					t = typeof(ItemDateTimePrimitiveUInt64);
					break;
				case ConstantTypes.EnumDataValueType.Single:
					t = typeof(ItemDateTimePrimitiveSingle);
					break;
				default:
					// After the message, t is still null, so CreateInstance below throws
					// ArgumentNullException.
					Exceptions.DataExceptions.MessageDialog("Typ: " + type + " neni podporvan\n[DateTimeAndValueBase.GetInstance]",
						"!!! Nerozpoznany typ !!!");
					break;
			}
			// The chosen type needs a public constructor taking (string, string), or
			// CreateInstance throws MissingMethodException.
			var item = (ItemDateTimeValueBase)Activator.CreateInstance(t, valueStr, dateTimeStr);
			return item;
		}

		/// <summary>
		/// vrací datum a čas hodnoty jako čas s přesností mikrosekund
		/// </summary>
		public virtual DateTime DateTime
		{
			get
			{
				// The base property returns the current clock time, not the stored time field.
				return DateTime.Now;
			}
		}

		/// <summary>
		/// vrací první hodnotu jako typ double
		/// </summary>
		/// <returns></returns>
		public virtual double ValueAsDouble()
		{
			return 0;
		}


		/// <summary>
		/// vrací hodnotu toho indexu jako typ double
		/// </summary>
		/// <returns></returns>
		public virtual double ValueAsDouble(int index)
		{
			// The base returns double.MaxValue for any index, while ValueAsDouble() returns 0.
			return double.MaxValue;
		}
	}

	public class ItemDatePrimitiveBase:ItemDateTimeValueBase
	{
		public ItemDatePrimitiveBase()
		{

		}
	}

	/// <summary>
	/// hodnota s časem
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class ItemDatePrimitiveBase<T>: ItemDatePrimitiveBase
	{
		/// <summary>
		/// hodnota
		/// </summary>
		[XmlAttribute("Value")]
		public T value;

		/// <summary>
		/// XmlSerializer needs a parameterless constructor; value and time keep their defaults.
		/// </summary>
		public ItemDatePrimitiveBase()
		{

		}
		public ItemDatePrimitiveBase(T value)
		{
			this.value = value;
			// Stamped with local current time at construction, not at any later write.
			time = DateTime.Now;
		}

		/// <param name="dateTime">okamžik zapsání hodnoty</param>
		public ItemDatePrimitiveBase(T value, DateTime dateTime)
		{
			this.value = value;
			time = dateTime;
		}
	}
}
