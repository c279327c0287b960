/*
 * Holds a long key, Number, with one typed value. ItemNumberPrimitiveBase<T> registers two
 * ConvertInfo entries in InitExt: "T" for Number, tagged Default, and "V" for value. ValueXml
 * serializes the value as XML attribute V through the "V" entry, while ItemNumberValueBase writes
 * Number as attribute T. The closed classes fix T to bool, byte, Int32, Int64, double or string.
 */
namespace UniversalDataV3.ValuesItems
{
	using System;
	using System.Xml.Serialization;
	using UniversalDataV3.Convert;

	public class ItemNumberPrimitiveBase : ItemNumberValueBase
	{
		public ItemNumberPrimitiveBase()
		{
		}

		public ItemNumberPrimitiveBase(long number) : base(number)
		{
		}
	}

	public class ItemNumberPrimitiveBase<T> : ItemNumberPrimitiveBase
	{
		[XmlIgnore]
		public T value;

		public ItemNumberPrimitiveBase()
		{
		}
		public ItemNumberPrimitiveBase(long number) : base(number)
		{
		}
		public ItemNumberPrimitiveBase(T value)
		{
			this.value = value;
		}

		public ItemNumberPrimitiveBase(T value, long number) : base(number)
		{
			this.value = value;
		}


		/// <summary>
		/// The "T" setter unboxes with (long), so only a boxed long works; a boxed int throws
		/// InvalidCastException. The "V" setter follows the same exact-type rule for T.
		/// </summary>
		protected override void InitExt()
		{
			converInfos = new ConvertInfo[]
			{
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Default, nameValue = "T", type = typeof(long),
					delegateGetValue = () => {
						return Number;
					},
					delegateSetValue = (valueObj) => {
						Number = (long)valueObj;
					}
				},
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "V", type = typeof(T),
					delegateGetValue = () => {
						return value;
					},
					delegateSetValue = (valueObj) => {
						value = (T)valueObj;
					}
				},
			};
		}

		/// <summary>
		/// The "V" key here must match the nameValue registered in InitExt, since the conversion is
		/// looked up by that name.
		/// </summary>
		[XmlAttribute("V")]
		public string ValueXml
		{
			get 
			{
				ValueToString("V", out string s, DataConvert.EnumStringFormat.XmlSmall);
				return s;
			}
			set 
			{
				ValueFromString("V", value, DataConvert.EnumStringFormat.XmlSmall);
			}
		}

		public override double ValueAsDouble(int index)
		{
			return System.Convert.ToDouble(value);
		}
	}

	public class ItemNumberPrimitiveBool : ItemNumberPrimitiveBase<bool>
	{
		public ItemNumberPrimitiveBool()
		{
		}

		public ItemNumberPrimitiveBool(bool value) : base(value)
		{
		}

		public ItemNumberPrimitiveBool(bool value, long number) : base(value, number)
		{
		}
	}

	public class ItemNumberPrimitiveByte : ItemNumberPrimitiveBase<byte>
	{
		public ItemNumberPrimitiveByte()
		{
		}

		public ItemNumberPrimitiveByte(byte value) : base(value)
		{
		}

		public ItemNumberPrimitiveByte(byte value, long number) : base(value, number)
		{
		}
	}

	public class ItemNumberPrimitiveInt32 : ItemNumberPrimitiveBase<Int32>
	{
		public ItemNumberPrimitiveInt32()
		{
		}

		/// <summary>
		/// base(value) reaches the (T value) constructor, since an Int32 argument matches T exactly
		/// but would need widening to reach long.
		/// </summary>
		public ItemNumberPrimitiveInt32(Int32 value) : base(value)
		{
		}

		public ItemNumberPrimitiveInt32(Int32 value, long number) : base(value, number)
		{
		}
	}

	public class ItemNumberPrimitiveInt64 : ItemNumberPrimitiveBase<Int64>
	{
		public ItemNumberPrimitiveInt64()
		{
		}

		/// <summary>
		/// base(value) would bind to the (long number) constructor, because with T as Int64 C#
		/// prefers the non-generic long parameter, and so would set Number instead. The direct
		/// assignment keeps the argument in value.
		/// </summary>
		public ItemNumberPrimitiveInt64(Int64 value)
		{
			this.value = value;
		}

		public ItemNumberPrimitiveInt64(Int64 value, long number) : base(value, number)
		{
		}
	}

	public class ItemNumberPrimitiveDouble : ItemNumberPrimitiveBase<double>
	{
		public ItemNumberPrimitiveDouble()
		{
		}

		public ItemNumberPrimitiveDouble(double value) : base(value)
		{
		}

		public ItemNumberPrimitiveDouble(double value, long number) : base(value, number)
		{
		}
	}

	public class ItemNumberPrimitiveString : ItemNumberPrimitiveBase<string>
	{
		public ItemNumberPrimitiveString()
		{
		}

		/// <summary>
		/// string has no conversion to long, so base(value) can only resolve to the (T value)
		/// constructor.
		/// </summary>
		public ItemNumberPrimitiveString(string value) : base(value)
		{
		}

		public ItemNumberPrimitiveString(string value, long number) : base(value, number)
		{
		}
	}
}
