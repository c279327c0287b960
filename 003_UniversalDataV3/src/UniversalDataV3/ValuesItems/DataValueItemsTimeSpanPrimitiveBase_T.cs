/*
 * Provides series of time-span items that each hold a single primitive value, with one concrete
 * class for each element type: Bool, Byte, Int32, Int64, Double and String. The generic layer
 * passes the element type to the non-generic DataValueItemsTimeSpanPrimitiveBase unchanged, adding
 * no flag of its own. The items live in one List<T>. Typed access goes through Values and
 * AddValue(T), and the same list is exposed as ItemAnyValueBase through ValueCount, ValuesBase,
 * ValueToBase and AddValue(ItemAnyValueBase). Replacing the list through the Values setter is the
 * only step here that sets the inherited change flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UniversalDataV3.Constants;
using UniversalDataV3.Exceptions;
using UniversalDataV3.Identifiers;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
	// řady TimeSpan v Primitives
	public class DataValueItemsTimeSpanPrimitiveBase<T>: DataValueItemsTimeSpanPrimitiveBase where T : ItemTimeSpanPrimitiveBase
	{
		/// <summary>
		/// hodnoty jsou v neměnné velikosti
		/// </summary>
		protected List<T> values=new List<T>();

		/// <summary>
		/// For example, DataValueItemsTimeSpanPrimitiveDouble passes Double, which reaches the
		/// non-generic base as it is.
		/// </summary>
		public DataValueItemsTimeSpanPrimitiveBase(ConstantTypes.EnumDataValueType valueType)
			: base(valueType)
		{
		}
		/// <summary>
		/// Same pass-through of the element type, plus the name for the base.
		/// </summary>
		public DataValueItemsTimeSpanPrimitiveBase(ConstantTypes.EnumDataValueType valueType, string name)
			: base(valueType, name)
		{
		}

		/// <summary>
		/// pro práci s hodnotami
		/// </summary>
		[XmlIgnore]
		public List<T> Values
		{
			get
			{
				// Returns the live list; edits made through it do not set change.
				return values;
			}
			set
			{
				// Adopts the caller's list by reference; the constructors copy items instead.
				values = value;

				change = true;
			}
		}

		/// <summary>
		/// přídà hodnotu jako celek
		/// </summary>
		/// <param name="t"></param>
		public virtual void AddValue(T t)
		{
			// Appends without setting change.
			values.Add(t);
		}

		/// <summary>
		/// vrací počet prvků
		/// </summary>
		public override int ValueCount
		{
			get
			{
				// Counts the current list, including edits made through Values.
				return values.Count;
			}
		}

		/// <summary>
		/// pro převod celého pole do base verze
		/// </summary>
		[XmlIgnore]
		public override ItemAnyValueBase[] ValuesBase
		{
			get
			{
				// Builds a new array on each call, holding references to the same item objects.
				return values.ToArray();
			}
			set
			{
				// ToList drives the lazy Cast<T>, so a non-T element throws InvalidCastException
				// before the field is assigned and the old list survives; a successful replacement
				// leaves change untouched.
				values = value.Cast<T>().ToList();
			}
		}

		/// <summary>
		/// převade hodnotu na index do base typu
		/// pro serializaci
		/// </summary>
		/// <param name="index"></param>
		/// <param name="data">převedená data</param>
		/// <returns></returns>
		public override bool ValueToBase(int index, out ItemAnyValueBase data)
		{
			// Returns the stored item itself; an out-of-range index throws
			// ArgumentOutOfRangeException from the list, so the result is never false.
			data = values[index];
			return true;
		}

		/// <summary>
		/// přídà hodnotu jako celek
		/// </summary>
		/// <param name="item">nová v base typu</param>
		public override void AddValue(ItemAnyValueBase item)
		{
			// The cast rejects items of another item type with InvalidCastException; a null item
			// passes and is stored.
			values.Add((T)item);
		}
	}
	
	/// <summary>
	/// časová řada hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPrimitiveBool : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveBool>
	{
		public DataValueItemsTimeSpanPrimitiveBool()
			: base(ConstantTypes.EnumDataValueType.Bool)
		{

		}
		public DataValueItemsTimeSpanPrimitiveBool(string name)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{

		}
		public DataValueItemsTimeSpanPrimitiveBool(string name, List<ItemTimeSpanPrimitiveBool> items)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{
		    // AddRange copies the elements into the list created by the field initializer; a null
		    // argument throws ArgumentNullException.
		    values.AddRange(items);

		}
		public DataValueItemsTimeSpanPrimitiveBool(string name, ItemTimeSpanPrimitiveBool[] items)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{
		    values.AddRange(items);
		}
	}

	/// <summary>
	/// časová řada hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPrimitiveByte : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveByte>
	{
		public DataValueItemsTimeSpanPrimitiveByte()
			: base(ConstantTypes.EnumDataValueType.Byte)
		{

		}
		public DataValueItemsTimeSpanPrimitiveByte(string name)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{

		}
		public DataValueItemsTimeSpanPrimitiveByte(string name, List<ItemTimeSpanPrimitiveByte> items)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{
		    values.AddRange(items);

		}
		public DataValueItemsTimeSpanPrimitiveByte(string name, ItemTimeSpanPrimitiveByte[] items)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{
		    values.AddRange(items);
		}
	}

	/// <summary>
	/// časová řada hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPrimitiveInt32 : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveInt32>
	{
		public DataValueItemsTimeSpanPrimitiveInt32()
			: base(ConstantTypes.EnumDataValueType.Int32)
		{

		}
		public DataValueItemsTimeSpanPrimitiveInt32(string name)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{

		}
		public DataValueItemsTimeSpanPrimitiveInt32(string name, List<ItemTimeSpanPrimitiveInt32> items)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{
		    values.AddRange(items);

		}
		public DataValueItemsTimeSpanPrimitiveInt32(string name, ItemTimeSpanPrimitiveInt32[] items)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{
		    values.AddRange(items);
		}
	}

	/// <summary>
	/// časová řada hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPrimitiveInt64 : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveInt64>
	{
		public DataValueItemsTimeSpanPrimitiveInt64()
			: base(ConstantTypes.EnumDataValueType.Int64)
		{

		}
		public DataValueItemsTimeSpanPrimitiveInt64(string name)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{

		}
		public DataValueItemsTimeSpanPrimitiveInt64(string name, List<ItemTimeSpanPrimitiveInt64> items)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{
		    values.AddRange(items);

		}
		public DataValueItemsTimeSpanPrimitiveInt64(string name, ItemTimeSpanPrimitiveInt64[] items)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{
		    // Array order becomes series order.
		    values.AddRange(items);

		}
	}

	/// <summary>
	/// časová řada hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPrimitiveDouble : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveDouble>
	{
		public DataValueItemsTimeSpanPrimitiveDouble()
			: base(ConstantTypes.EnumDataValueType.Double)
		{

		}
		public DataValueItemsTimeSpanPrimitiveDouble(string name)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{

		}
		public DataValueItemsTimeSpanPrimitiveDouble(string name, List<ItemTimeSpanPrimitiveDouble> items)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{
		    values.AddRange(items);

		}
		public DataValueItemsTimeSpanPrimitiveDouble(string name, ItemTimeSpanPrimitiveDouble[] items)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{
		    values.AddRange(items);

		}
	}

	/// <summary>
	/// časová řada hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPrimitiveString : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveString>
	{
		/// <summary>
		/// Each concrete class only fixes the element type it hands to the generic layer.
		/// </summary>
		public DataValueItemsTimeSpanPrimitiveString()
			: base(ConstantTypes.EnumDataValueType.String)
		{

		}
		public DataValueItemsTimeSpanPrimitiveString(string name)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{

		}
		public DataValueItemsTimeSpanPrimitiveString(string name, List<ItemTimeSpanPrimitiveString> items)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{
		    values.AddRange(items);
		}
		public DataValueItemsTimeSpanPrimitiveString(string name, ItemTimeSpanPrimitiveString[] items)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{
		    // As in every concrete constructor here, the items are copied rather than shared with
		    // the caller.
		    values.AddRange(items);
		}
	}
}
