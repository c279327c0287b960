/*
 * Keys an item by a TimeSpan offset and builds time-span items from a type code. The TimeSpan
 * lives in the field time, which XmlSerializer skips. TimeSpanMillis stands in for it as attribute
 * T, holding whole milliseconds.
 */
namespace UniversalDataV3.ValuesItems
{
	using System;
	using System.Xml.Serialization;
	using UniversalDataV3.Constants;
	using UniversalDataV3.Exceptions;
	using UniversalDataV3.Values;

	public class ItemTimeSpanValueBase : ItemAnyValueBase
	{
		[XmlIgnore]
		public TimeSpan time;

		public ItemTimeSpanValueBase()
		{
		}

		public ItemTimeSpanValueBase(TimeSpan time) 
		{
			this.time = time;
		}

		/// <summary>
		/// Covers eighteen codes: the primitive, 2D point and 3D point variants for each of bool,
		/// byte, Int32, Int64, double and string. The item is created through its parameterless
		/// constructor. Any other code takes the default branch and shows a message dialog.
		/// </summary>
		public static ItemTimeSpanValueBase GetInstance(ConstantTypes.EnumDataValueType type)
		{
			Type typeDef = null;
			switch (type)
			{
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPrmBool:
					typeDef = typeof(ItemTimeSpanPrimitiveBool);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPrmByte:
					typeDef = typeof(ItemTimeSpanPrimitiveByte);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPrmInt32:
					typeDef = typeof(ItemTimeSpanPrimitiveInt32);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPrmInt64:
					typeDef = typeof(ItemTimeSpanPrimitiveInt64);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPrmDouble:
					typeDef = typeof(ItemTimeSpanPrimitiveDouble);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPrmString:
					typeDef = typeof(ItemTimeSpanPrimitiveString);
					break;

				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt2DBool:
					typeDef = typeof(ItemTimeSpanPoint2DBool);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt2DByte:
					typeDef = typeof(ItemTimeSpanPoint2DByte);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt2DInt32:
					typeDef = typeof(ItemTimeSpanPoint2DInt32);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt2DInt64:
					typeDef = typeof(ItemTimeSpanPoint2DInt64);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt2DDouble:
					typeDef = typeof(ItemTimeSpanPoint2DDouble);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt2DString:
					typeDef = typeof(ItemTimeSpanPoint2DString);
					break;

				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt3DBool:
					typeDef = typeof(ItemTimeSpanPoint3DBool);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt3DByte:
					typeDef = typeof(ItemTimeSpanPoint3DByte);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt3DInt32:
					typeDef = typeof(ItemTimeSpanPoint3DInt32);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt3DInt64:
					typeDef = typeof(ItemTimeSpanPoint3DInt64);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt3DDouble:
					typeDef = typeof(ItemTimeSpanPoint3DDouble);
					break;
				case ConstantTypes.EnumDataValueType.ItemsTimeSpanPnt3DString:
					typeDef = typeof(ItemTimeSpanPoint3DString);
					break;
				default:
					DataExceptions.MessageDialog("Typ: " + type.ToString() + " neni podporvan\n[DateTimeAndValueBase.GetInstance]", "!!! ItemTimeSpanValueBase - GetInstance() !!!");
					break;
			}
			var newItem = (ItemTimeSpanValueBase)Activator.CreateInstance(typeDef);
			return newItem;
		}


		/// <summary>
		/// The getter casts TotalMilliseconds to uint, truncating toward zero, so 1500.9 ms is
		/// written as 1500 and the fraction is lost on a round trip. Only spans from zero up to
		/// uint.MaxValue milliseconds, about 49.7 days, fit this attribute; negative or longer
		/// spans do not round-trip.
		/// </summary>
		[XmlAttribute("T")]
		public uint TimeSpanMillis 
		{
			get 
			{
				return (uint)this.time.TotalMilliseconds;
			}
			set 
			{
				// The uint is widened to double for FromMilliseconds, so any value read from the
				// attribute converts without loss.
				this.time = TimeSpan.FromMilliseconds(value);
			} 
		}

		/// <summary>
		/// Returns 0 for every index unless a subclass overrides it.
		/// </summary>
		public virtual double ValueAsDouble(int index)
		{
			return 0;
		}
	}
}
