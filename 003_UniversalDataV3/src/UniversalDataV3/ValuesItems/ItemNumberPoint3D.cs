/*
 * Holds a numbered 3D point: a long key, Number, plus three coordinates of one type T.
 * ItemNumberPoint3DBase<T> registers four ConvertInfo entries in InitExt, "T" for Number and "Vx",
 * "Vy", "Vz" for the coordinates. Three string properties serialize each coordinate as its own XML
 * attribute by converting through the matching entry. ValueAsDouble gives numeric access to the
 * coordinates by axis index. The closed classes fix T to bool, byte, Int32, Int64, double or
 * string.
 */
namespace UniversalDataV3.ValuesItems
{
	using System;
	using System.Xml.Serialization;
	using UniversalDataV3.Convert;
	using UniversalDataV3.Values;

	public class ItemNumberPoint3DBase : ItemNumberValueBase
	{
		public ItemNumberPoint3DBase()
		{
		}

		public ItemNumberPoint3DBase(long number) : base(number)
		{
		}
	}

	public class ItemNumberPoint3DBase<T> : ItemNumberPoint3DBase
	{
		/// <summary>
		/// The raw coordinates are hidden from XmlSerializer; ValueXXml, ValueYXml and ValueZXml
		/// carry them instead as attributes Vx, Vy and Vz.
		/// </summary>
		[XmlIgnore]
		public T valueX;
		[XmlIgnore]
		public T valueY;
		[XmlIgnore]
		public T valueZ;

		public ItemNumberPoint3DBase()
		{
		}

		public ItemNumberPoint3DBase(T valueX, T valueY, T valueZ)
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


		/// <summary>
		/// All four entries here are tagged EnumValueType.Value. Each delegate captures this, so it
		/// reads or writes the live field. Each setter unboxes with an exact cast: the "T" setter
		/// needs a boxed long, so a boxed int throws InvalidCastException there. Likewise, a boxed
		/// int handed to the "Vx" setter of a double point fails rather than converting.
		/// </summary>
		protected override void InitExt()
		{
			converInfos = new ConvertInfo[]
			{
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "T", type = typeof(long),
					delegateGetValue = () => {
						return Number;
					},
					delegateSetValue = (valueObj) => {
						Number = (long)valueObj;
					}
				},
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "Vx", type = typeof(T),
					delegateGetValue = () => {
						return valueX;
					},
					delegateSetValue = (valueObj) => {
						valueX = (T)valueObj;
					}
				},
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "Vy", type = typeof(T),
					delegateGetValue = () => {
						return valueY;
					},
					delegateSetValue = (valueObj) => {
						valueY = (T)valueObj;
					}
				},
				new ConvertInfo
				{
					dataType = ConvertInfo.EnumValueType.Value, nameValue = "Vz", type = typeof(T),
					delegateGetValue = () => {
						return valueZ;
					},
					delegateSetValue = (valueObj) => {
						valueZ = (T)valueObj;
					}
				},
			};
		}

		/// <summary>
		/// Each property names its entry by string. The XML attribute name and the key passed to
		/// ValueToString and ValueFromString must both match the nameValue used in InitExt, or that
		/// coordinate loses its link to the field.
		/// </summary>
		[XmlAttribute("Vx")]
		public string ValueXXml
		{
			get
			{
				ValueToString("Vx", out string s, DataConvert.EnumStringFormat.XmlSmall);
				return s;
			}
			set
			{
				ValueFromString("Vx", value, DataConvert.EnumStringFormat.XmlSmall);
			}
		}

		[XmlAttribute("Vy")]
		public string ValueYXml
		{
			get
			{
				ValueToString("Vy", out string s, DataConvert.EnumStringFormat.XmlSmall);
				return s;
			}
			set
			{
				ValueFromString("Vy", value, DataConvert.EnumStringFormat.XmlSmall);
			}
		}

		[XmlAttribute("Vz")]
		public string ValueZXml
		{
			get
			{
				ValueToString("Vz", out string s, DataConvert.EnumStringFormat.XmlSmall);
				return s;
			}
			set
			{
				ValueFromString("Vz", value, DataConvert.EnumStringFormat.XmlSmall);
			}
		}

		/// <summary>
		/// Index 0, 1 and 2 select X, Y and Z; any other index, negative ones included, returns 0.
		/// For ItemNumberPoint3DInt32(4, 5, 6), ValueAsDouble(2) is 6.0 and ValueAsDouble(3) is 0.
		/// A string coordinate is parsed with the current culture and throws FormatException if it
		/// is not a number.
		/// </summary>
		public override double ValueAsDouble(int index)
		{
			switch (index)
			{
				case 0:
					return System.Convert.ToDouble(valueX);
				case 1:
					return System.Convert.ToDouble(valueY);
				case 2:
					return System.Convert.ToDouble(valueZ);
				default:
					return 0;
			}

		}
	}

	/// <summary>
	/// bool coordinates read as 1.0 or 0.0 through ValueAsDouble.
	/// </summary>
	public class ItemNumberPoint3DBool : ItemNumberPoint3DBase<bool>
	{
		public ItemNumberPoint3DBool()
		{
		}

		public ItemNumberPoint3DBool(bool valueX, bool valueY, bool valueZ)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
		}

		/// <summary>
		/// Runs the parameterless base constructors and then assigns the fields and Number itself.
		/// This ends in the same state as chaining to base(valueX, valueY, valueZ, number).
		/// </summary>
		public ItemNumberPoint3DBool(bool valueX, bool valueY, bool valueZ, long number)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
			this.Number = number;
		}
	}

	public class ItemNumberPoint3DByte : ItemNumberPoint3DBase<byte>
	{
		public ItemNumberPoint3DByte()
		{
		}

		public ItemNumberPoint3DByte(byte valueX, byte valueY, byte valueZ)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
		}

		public ItemNumberPoint3DByte(byte valueX, byte valueY, byte valueZ, long number)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
			this.Number = number;
		}
	}

	public class ItemNumberPoint3DInt32 : ItemNumberPoint3DBase<Int32>
	{
		public ItemNumberPoint3DInt32()
		{
		}

		public ItemNumberPoint3DInt32(Int32 valueX, Int32 valueY, Int32 valueZ)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
		}

		public ItemNumberPoint3DInt32(Int32 valueX, Int32 valueY, Int32 valueZ, long number)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
			this.Number = number;
		}
	}

	public class ItemNumberPoint3DInt64 : ItemNumberPoint3DBase<Int64>
	{
		public ItemNumberPoint3DInt64()
		{
		}

		public ItemNumberPoint3DInt64(Int64 valueX, Int64 valueY, Int64 valueZ)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
		}

		public ItemNumberPoint3DInt64(Int64 valueX, Int64 valueY, Int64 valueZ, long number)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
			this.Number = number;
		}
	}

	public class ItemNumberPoint3DDouble : ItemNumberPoint3DBase<double>
	{
		public ItemNumberPoint3DDouble()
		{
		}

		public ItemNumberPoint3DDouble(double valueX, double valueY, double valueZ)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
		}

		public ItemNumberPoint3DDouble(double valueX, double valueY, double valueZ, long number)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
			this.Number = number;
		}
	}

	/// <summary>
	/// String coordinates may be null; ValueAsDouble then reads that axis as 0.
	/// </summary>
	public class ItemNumberPoint3DString : ItemNumberPoint3DBase<string>
	{
		public ItemNumberPoint3DString()
		{
		}

		public ItemNumberPoint3DString(string valueX, string valueY, string valueZ)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
		}

		public ItemNumberPoint3DString(string valueX, string valueY, string valueZ, long number)
		{
			this.valueX = valueX;
			this.valueY = valueY;
			this.valueZ = valueZ;
			this.Number = number;
		}
	}
}
