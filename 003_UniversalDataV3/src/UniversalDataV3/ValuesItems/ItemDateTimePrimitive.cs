/*
 * Wraps each of twelve primitive types (bool, byte, sbyte, Int16, UInt16, Int32, UInt32, Int64,
 * UInt64, Single, double, string) in a class that closes ItemDatePrimitiveBase<T> over that type.
 * Every class has the same three constructors. The parameterless one sets neither field itself,
 * the one-argument one stamps the value with the current local clock, and the two-argument one
 * takes both value and timestamp from the caller. The value and time fields they assign are
 * inherited from ItemDatePrimitiveBase<T>.
 */
namespace UniversalDataV3.ValuesItems
{
	using System;
	using UniversalDataV3.Convert;
	using UniversalDataV3.Values;

	public class ItemDateTimePrimitiveBool : ItemDatePrimitiveBase<bool>
	{
		public ItemDateTimePrimitiveBool()
		{
		}

		/// <summary>
		/// Stamps the item with DateTime.Now, which is local time with Kind set to Local. Use the
		/// two-argument overload when an item must carry UTC or a time recorded at its source.
		/// </summary>
		public ItemDateTimePrimitiveBool(bool value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		/// <summary>
		/// Keeps dateTime exactly as passed, including its Kind, so a UTC stamp stays UTC and is
		/// not shifted to local time.
		/// </summary>
		public ItemDateTimePrimitiveBool(bool value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	public class ItemDateTimePrimitiveByte : ItemDatePrimitiveBase<byte>
	{

		public ItemDateTimePrimitiveByte()
		{
		}

		public ItemDateTimePrimitiveByte(byte value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveByte(byte value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	public class ItemDateTimePrimitiveInt32 : ItemDatePrimitiveBase<Int32>
	{
		public ItemDateTimePrimitiveInt32()
		{
		}

		public ItemDateTimePrimitiveInt32(Int32 value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveInt32(Int32 value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	public class ItemDateTimePrimitiveInt64 : ItemDatePrimitiveBase<Int64>
	{
		public ItemDateTimePrimitiveInt64()
		{
		}

		public ItemDateTimePrimitiveInt64(Int64 value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveInt64(Int64 value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	public class ItemDateTimePrimitiveDouble : ItemDatePrimitiveBase<double>
	{
		public ItemDateTimePrimitiveDouble()
		{
		}

		public ItemDateTimePrimitiveDouble(double value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveDouble(double value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	/// <summary>
	/// value is a reference here; none of the constructors check it, so a null string is stored as
	/// given.
	/// </summary>
	public class ItemDateTimePrimitiveString : ItemDatePrimitiveBase<string>
	{
		public ItemDateTimePrimitiveString()
		{
		}

		public ItemDateTimePrimitiveString(string value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveString(string value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	/// <summary>
	/// Holds a signed sbyte, range -128 to 127, whereas ItemDateTimePrimitiveByte holds an unsigned
	/// byte, range 0 to 255.
	/// </summary>
	public class ItemDateTimePrimitiveInt8 : ItemDatePrimitiveBase<sbyte>
	{
		public ItemDateTimePrimitiveInt8()
		{
		}

		public ItemDateTimePrimitiveInt8(sbyte value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveInt8(sbyte value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	/// <summary>
	/// Signed 16-bit, -32768 to 32767; the UInt16 class below covers 0 to 65535 instead.
	/// </summary>
	public class ItemDateTimePrimitiveInt16 : ItemDatePrimitiveBase<Int16>
	{
		public ItemDateTimePrimitiveInt16()
		{
		}

		public ItemDateTimePrimitiveInt16(Int16 value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveInt16(Int16 value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	public class ItemDateTimePrimitiveUInt16 : ItemDatePrimitiveBase<UInt16>
	{
		public ItemDateTimePrimitiveUInt16()
		{
		}

		public ItemDateTimePrimitiveUInt16(UInt16 value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveUInt16(UInt16 value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	public class ItemDateTimePrimitiveUInt32 : ItemDatePrimitiveBase<UInt32>
	{
		public ItemDateTimePrimitiveUInt32()
		{
		}

		public ItemDateTimePrimitiveUInt32(UInt32 value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveUInt32(UInt32 value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	public class ItemDateTimePrimitiveUInt64 : ItemDatePrimitiveBase<UInt64>
	{
		public ItemDateTimePrimitiveUInt64()
		{
		}

		public ItemDateTimePrimitiveUInt64(UInt64 value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveUInt64(UInt64 value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}

	/// <summary>
	/// Single is a 32-bit float with about seven significant digits, so 123456789 is stored as
	/// 123456792; ItemDateTimePrimitiveDouble keeps about fifteen.
	/// </summary>
	public class ItemDateTimePrimitiveSingle : ItemDatePrimitiveBase<Single>
	{
		public ItemDateTimePrimitiveSingle()
		{
		}

		public ItemDateTimePrimitiveSingle(Single value)
		{
			this.value = value;
			this.time = DateTime.Now;
		}

		public ItemDateTimePrimitiveSingle(Single value, DateTime dateTime)
		{
			this.value = value;
			this.time = dateTime;
		}
	}
}
