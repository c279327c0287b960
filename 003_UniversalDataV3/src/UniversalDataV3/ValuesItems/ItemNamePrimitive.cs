/*
 * Pairs a string key, Name, with one typed value and exposes both to the conversion machinery.
 * ItemNamePrimitiveBase<T> registers two ConvertInfo entries in InitExt: "T" reads and writes
 * Name, and "V" reads and writes the field value. For XML, the raw field is skipped and ValueXml
 * carries it as attribute V by converting through the "V" entry. Name is written as attribute T by
 * ItemNameValueBase. The closed classes fix T to bool, byte, Int32, Int64, double or string.
 */
namespace UniversalDataV3.ValuesItems
{
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using UniversalDataV3.Convert;
	using UniversalDataV3.Values;

	public class ItemNamePrimitiveBase : ItemNameValueBase
	{
		public ItemNamePrimitiveBase()
		{
		}

		public ItemNamePrimitiveBase(string name) : base(name)
		{
		}
	}

	public class ItemNamePrimitiveBase<T> : ItemNamePrimitiveBase
	{
		[XmlIgnore]
		public T value;

		public ItemNamePrimitiveBase()
		{
		}
		public ItemNamePrimitiveBase(string name) : base(name)
		{
		}
		public ItemNamePrimitiveBase(T value)
		{
			this.value = value;
		}

		public ItemNamePrimitiveBase(T value, string name) : base(name)
		{
			this.value = value;
		}


		/// <summary>
		/// The delegates capture this, so each call reads or writes the current Name and value. The
		/// "V" setter unboxes with (T), so a boxed int passed to an Int64 item throws
		/// InvalidCastException rather than converting.
		/// </summary>
		protected override void InitExt()
		{
			converInfos = new ConvertInfo[]
			{
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Default, nameValue = "T", type = typeof(string),
					delegateGetValue = () => {
						return Name;
					},
					delegateSetValue = (valueObj) => {
						Name = (string)valueObj;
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
		/// Finds its entry by the "V" key registered in InitExt, so the key here and the nameValue
		/// there must change together.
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

	public class ItemNamePrimitiveBool : ItemNamePrimitiveBase<bool>
	{
		public ItemNamePrimitiveBool()
		{
		}

		public ItemNamePrimitiveBool(bool value) : base(value)
		{
		}

		public ItemNamePrimitiveBool(bool value, string name) : base(value, name)
		{
		}
	}

	public class ItemNamePrimitiveByte : ItemNamePrimitiveBase<byte>
	{
		public ItemNamePrimitiveByte()
		{
		}

		public ItemNamePrimitiveByte(byte value) : base(value)
		{
		}

		public ItemNamePrimitiveByte(byte value, string name) : base(value, name)
		{
		}
	}

	public class ItemNamePrimitiveInt32 : ItemNamePrimitiveBase<Int32>
	{
		public ItemNamePrimitiveInt32()
		{
		}

		public ItemNamePrimitiveInt32(Int32 value) : base(value)
		{
		}

		public ItemNamePrimitiveInt32(Int32 value, string name) : base(value, name)
		{
		}
	}

	public class ItemNamePrimitiveInt64 : ItemNamePrimitiveBase<Int64>
	{
		public ItemNamePrimitiveInt64()
		{
		}

		public ItemNamePrimitiveInt64(Int64 value) : base(value)
		{
		}

		public ItemNamePrimitiveInt64(Int64 value, string name) : base(value, name)
		{
		}
	}

	public class ItemNamePrimitiveDouble : ItemNamePrimitiveBase<double>
	{
		public ItemNamePrimitiveDouble()
		{
		}

		public ItemNamePrimitiveDouble(double value) : base(value)
		{
		}

		public ItemNamePrimitiveDouble(double value, string name) : base(value, name)
		{
		}
	}

	public class ItemNamePrimitiveString : ItemNamePrimitiveBase<string>
	{
		public ItemNamePrimitiveString()
		{
		}

		/// <summary>
		/// base(value) would bind to the (string name) constructor, because with T as string C#
		/// prefers the non-generic parameter. So the value is assigned directly, and Name is left
		/// unset.
		/// </summary>
		public ItemNamePrimitiveString(string value) : base()
		{
			this.value = value;
		}

		public ItemNamePrimitiveString(string value, string name) : base(value, name)
		{
		}
	}
}
