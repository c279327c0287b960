/*
 * Provides series of time-span items that carry 2D points, with one concrete class for each
 * element type: Bool, Byte, Int32, Int64, Double and String. The non-generic base ORs the
 * ItemsTimeSpanPoint2D flag onto the element type that each concrete class passes up, so every
 * series here carries both flags. The generic layer keeps the items in a single List<T> and
 * exposes it in two ways. Typed access goes through Values and AddValue(T). ValueCount,
 * ValueToBase, ValuesBase and AddValue(ItemAnyValueBase) expose the same list as ItemAnyValueBase,
 * for code that does not know T. Of these members, only the Values setter raises the inherited
 * change flag.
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
	// TimeSpanPoint2D
	public class DataValueItemsTimeSpanPoint2DBase : DataValueItemsTimeSpanValueBase
	{
		/// <summary>
		/// The element type arrives already chosen by a concrete subclass; for example,
		/// DataValueItemsTimeSpanPoint2DDouble ends up with ItemsTimeSpanPoint2D | Double as its
		/// value type.
		/// </summary>
		public DataValueItemsTimeSpanPoint2DBase(ConstantTypes.EnumDataValueType valueType)
			: base(ConstantTypes.EnumDataValueType.ItemsTimeSpanPoint2D | valueType)
		{

		}
		public DataValueItemsTimeSpanPoint2DBase(ConstantTypes.EnumDataValueType valueType, string name)
			: base(ConstantTypes.EnumDataValueType.ItemsTimeSpanPoint2D | valueType, name)
		{

		}
	}

	/// <summary>
	/// T must be an ItemTimeSpanPoint2DBase with a public parameterless constructor; the list field
	/// below is the single store that every member reads and writes.
	/// </summary>
	public class DataValueItemsTimeSpanPoint2DGener<T>: DataValueItemsTimeSpanPoint2DBase 
		where T : ItemTimeSpanPoint2DBase, new()
	{
		/// <summary>
		/// seznam polí v časové řadě
		/// </summary>
		protected List<T> values=new List<T>();

		public DataValueItemsTimeSpanPoint2DGener(ConstantTypes.EnumDataValueType valueType)
			: base(valueType)
		{
		}
		public DataValueItemsTimeSpanPoint2DGener(ConstantTypes.EnumDataValueType valueType, string name)
			: base(valueType, name)
		{
		}
		public DataValueItemsTimeSpanPoint2DGener(ConstantTypes.EnumDataValueType valueType, string name, List<T> values)
			: base(valueType, name)
		{
		    // AddRange copies the elements into this object's own list, so later changes to the
		    // caller's list do not reach this series; a null argument makes AddRange throw
		    // ArgumentNullException.
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint2DGener(ConstantTypes.EnumDataValueType valueType, string name, T[] values)
			: base(valueType, name)
		{
		    this.values.AddRange(values);
		}

		/// <summary>
		/// pro práci s hodnotami
		/// </summary>
		[XmlIgnore]
		public List<T> Values
		{
			// Returns the live list, so items added or removed through it do not set change.
			get
			{
				return values;
			}
			set
			{
				// Adopts the caller's list by reference instead of copying it, unlike the
				// constructors, so both sides see later edits.
				values = value;

				// Marks the series as modified through the inherited change field; in this class
				// only this whole-list replacement sets it.
				change = true;
			}
		}

		/// <summary>
		/// přídà položky
		/// </summary>
		/// <param name="t"></param>
		public virtual void AddValue(T t)
		{
			// Appends at the end without setting change.
			values.Add(t);
		}

		/// <summary>
		/// vrací počet prvků
		/// </summary>
		public override int ValueCount
		{
			get
			{
				// Counts the live list, so it reflects every AddValue call and any edits made
				// through Values.
				return values.Count;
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
			// Hands out the stored item itself, not a copy; an index outside 0..ValueCount-1 makes
			// the List indexer throw ArgumentOutOfRangeException, so the method never returns
			// false.
			data = values[index];
			return true;
		}

		/// <summary>
		/// pro převod celého pole do base verze
		/// </summary>
		[XmlIgnore]
		public override ItemAnyValueBase[] ValuesBase
		{
			get
			{
				// ToArray builds a new array on each call, but its slots refer to the same item
				// objects held in the list.
				return values.ToArray();
			}
			set
			{
				// ToList drives the lazy Cast<T>, so an element that is not a T, such as a 3D
				// item, throws InvalidCastException before the assignment and the old list stays;
				// a successful replacement leaves change unset.
				values = value.Cast<T>().ToList();
			}
		}

		/// <summary>
		/// přídà hodnotu jako celek
		/// </summary>
		/// <param name="item">nová v base typu</param>
		public override void AddValue(ItemAnyValueBase item)
		{
			// The cast throws InvalidCastException for an item of another type, while a null item
			// passes the cast and is stored as null.
			values.Add((T)item);
		}
	}
	
	/// <summary>
	/// časová řada hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint2DBool : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DBool>
	{
		/// <summary>
		/// Each concrete class fixes only the element type; everything else comes from the generic
		/// layer.
		/// </summary>
		public DataValueItemsTimeSpanPoint2DBool()
			: base(ConstantTypes.EnumDataValueType.Bool)
		{

		}
		public DataValueItemsTimeSpanPoint2DBool(string name)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{

		}
		public DataValueItemsTimeSpanPoint2DBool(string name, List<ItemTimeSpanPoint2DBool> items)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{
		    values.AddRange(items);

		}
		public DataValueItemsTimeSpanPoint2DBool(string name, ItemTimeSpanPoint2DBool[] items)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{
		    values.AddRange(items);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint2DByte : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DByte>
	{
		public DataValueItemsTimeSpanPoint2DByte()
			: base(ConstantTypes.EnumDataValueType.Byte)
		{

		}
		public DataValueItemsTimeSpanPoint2DByte(string name)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{

		}

		public DataValueItemsTimeSpanPoint2DByte(string name, List<ItemTimeSpanPoint2DByte> values)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint2DByte(string name, ItemTimeSpanPoint2DByte[] values)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint2DInt32: DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DInt32>
	{
		public DataValueItemsTimeSpanPoint2DInt32()
			: base(ConstantTypes.EnumDataValueType.Int32)
		{

		}
		public DataValueItemsTimeSpanPoint2DInt32(string name)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{

		}
		public DataValueItemsTimeSpanPoint2DInt32(string name, List<ItemTimeSpanPoint2DInt32> values)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint2DInt32(string name, ItemTimeSpanPoint2DInt32[] values)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint2DInt64 : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DInt64>
	{
		public DataValueItemsTimeSpanPoint2DInt64()
			: base(ConstantTypes.EnumDataValueType.Int64)
		{

		}
		public DataValueItemsTimeSpanPoint2DInt64(string name)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{

		}
		public DataValueItemsTimeSpanPoint2DInt64(string name, List<ItemTimeSpanPoint2DInt64> values)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint2DInt64(string name, ItemTimeSpanPoint2DInt64[] values)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint2DDouble : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DDouble>
	{
		public DataValueItemsTimeSpanPoint2DDouble()
			: base(ConstantTypes.EnumDataValueType.Double)
		{

		}
		public DataValueItemsTimeSpanPoint2DDouble(string name)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{

		}
		public DataValueItemsTimeSpanPoint2DDouble(string name, List<ItemTimeSpanPoint2DDouble> values)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint2DDouble(string name, ItemTimeSpanPoint2DDouble[] values)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint2DString : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DString>
	{
		public DataValueItemsTimeSpanPoint2DString()
			: base(ConstantTypes.EnumDataValueType.String)
		{

		}
		public DataValueItemsTimeSpanPoint2DString(string name)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{

		}
		public DataValueItemsTimeSpanPoint2DString(string name, List<ItemTimeSpanPoint2DString> values)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint2DString(string name, ItemTimeSpanPoint2DString[] values)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{
		    this.values.AddRange(values);
		}
	}
}
