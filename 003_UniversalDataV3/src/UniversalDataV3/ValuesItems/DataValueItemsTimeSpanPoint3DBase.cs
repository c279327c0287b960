/*
 * Provides series of time-span items that carry 3D points, with one concrete class for each
 * element type: Bool, Byte, Int32, Int64, Double and String. The non-generic base ORs the
 * ItemsTimeSpanPoint3D flag onto the element type that each concrete class passes up. The generic
 * layer holds the items in a single List<T>. Typed access goes through Values and AddValue(T),
 * while ValueCount, ValuesBase, ValueToBase and AddValue(ItemAnyValueBase) expose the same list as
 * ItemAnyValueBase for code that does not know T. Of these, only the Values setter sets the
 * inherited change flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UniversalDataV3.Constants;
using UniversalDataV3.Identifiers;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
	// TimeSpanPoint3D
	public class DataValueItemsTimeSpanPoint3DBase : DataValueItemsTimeSpanValueBase
	{
		/// <summary>
		/// For example, DataValueItemsTimeSpanPoint3DInt32 passes Int32 and ends up tagged
		/// ItemsTimeSpanPoint3D | Int32.
		/// </summary>
		public DataValueItemsTimeSpanPoint3DBase(ConstantTypes.EnumDataValueType valueType)
			: base(ConstantTypes.EnumDataValueType.ItemsTimeSpanPoint3D | valueType)
		{
		}
		public DataValueItemsTimeSpanPoint3DBase(ConstantTypes.EnumDataValueType valueType, string name)
			: base(ConstantTypes.EnumDataValueType.ItemsTimeSpanPoint3D | valueType, name)
		{
		}
	}

	/// <summary>
	/// This generic class shares the non-generic base's name and accepts any
	/// ItemTimeSpanPoint3DBase as T, with no parameterless-constructor requirement; its list field
	/// starts empty on every construction.
	/// </summary>
	public class DataValueItemsTimeSpanPoint3DBase<T> : DataValueItemsTimeSpanPoint3DBase where T : ItemTimeSpanPoint3DBase
	{
		/// <summary>
		/// seznam polí v časové řadě
		/// </summary>
		protected List<T> values=new List<T>();

		/// <summary>
		/// This constructor accepts only type and name; the constructors that start with items copy
		/// them in the concrete subclasses instead.
		/// </summary>
		public DataValueItemsTimeSpanPoint3DBase(ConstantTypes.EnumDataValueType valueType)
			: base(valueType)
		{
		}
		public DataValueItemsTimeSpanPoint3DBase(ConstantTypes.EnumDataValueType valueType, string name)
			: base(valueType, name)
		{
		}

		/// <summary>
		/// k získání hodnot
		/// </summary>
		[XmlIgnore]
		public List<T> Values
		{
			// Returns the live list, so edits made through it bypass change.
			get
			{
				return values;
			}
			set
			{
				// Keeps the caller's list by reference, so both sides see later edits, whereas the
				// constructors copy items.
				values = value;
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
				// Reflects the current list, including edits made through Values.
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
				// Each call builds a new array whose slots refer to the same item objects.
				return values.ToArray();
			}
			set
			{
				// Cast<T> is evaluated lazily inside ToList, so an element that is not a T, such
				// as a 2D item, throws InvalidCastException before the assignment and the old list
				// stays; change is not set even on success.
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
			// Returns the stored item itself; an index outside 0..ValueCount-1 throws
			// ArgumentOutOfRangeException from the list, so false is never returned.
			data = values[index];
			return true;
		}

		/// <summary>
		/// přídà hodnotu jako celek
		/// </summary>
		/// <param name="item">nová v base typu</param>
		public override void AddValue(ItemAnyValueBase item)
		{
			// An item that is not a T throws InvalidCastException, while a null item passes the
			// cast and is stored.
			values.Add((T)item);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint3DBool : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DBool>
	{
		public DataValueItemsTimeSpanPoint3DBool()
			: base(ConstantTypes.EnumDataValueType.Bool)
		{

		}
		public DataValueItemsTimeSpanPoint3DBool(string name)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{

		}
		public DataValueItemsTimeSpanPoint3DBool(string name, List<ItemTimeSpanPoint3DBool> values)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{
		    // AddRange copies the elements, so later changes to the caller's list do not reach
		    // this series; a null list throws ArgumentNullException.
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint3DBool(string name, ItemTimeSpanPoint3DBool[] values)
			: base(ConstantTypes.EnumDataValueType.Bool, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint3DByte : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DByte>
	{
		public DataValueItemsTimeSpanPoint3DByte()
			: base(ConstantTypes.EnumDataValueType.Byte)
		{

		}
		public DataValueItemsTimeSpanPoint3DByte(string name)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{

		}
		public DataValueItemsTimeSpanPoint3DByte(string name, List<ItemTimeSpanPoint3DByte> values)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{
		    this.values.AddRange(values);

		}
		public DataValueItemsTimeSpanPoint3DByte(string name, ItemTimeSpanPoint3DByte[] values)
			: base(ConstantTypes.EnumDataValueType.Byte, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint3DInt32 : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DInt32>
	{
		public DataValueItemsTimeSpanPoint3DInt32()
			: base(ConstantTypes.EnumDataValueType.Int32)
		{

		}
		public DataValueItemsTimeSpanPoint3DInt32(string name)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{

		}
		public DataValueItemsTimeSpanPoint3DInt32(string name, List<ItemTimeSpanPoint3DInt32> values)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint3DInt32(string name, ItemTimeSpanPoint3DInt32[] values)
			: base(ConstantTypes.EnumDataValueType.Int32, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint3DInt64 : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DInt64>
	{
		public DataValueItemsTimeSpanPoint3DInt64()
			: base(ConstantTypes.EnumDataValueType.Int64)
		{

		}
		public DataValueItemsTimeSpanPoint3DInt64(string name)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{

		}
		public DataValueItemsTimeSpanPoint3DInt64(string name, List<ItemTimeSpanPoint3DInt64> values)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{
		    this.values.AddRange(values);

		}
		public DataValueItemsTimeSpanPoint3DInt64(string name, ItemTimeSpanPoint3DInt64[] values)
			: base(ConstantTypes.EnumDataValueType.Int64, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint3DDouble : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DDouble>
	{
		public DataValueItemsTimeSpanPoint3DDouble()
			: base(ConstantTypes.EnumDataValueType.Double)
		{

		}
		public DataValueItemsTimeSpanPoint3DDouble(string name)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{

		}
		public DataValueItemsTimeSpanPoint3DDouble(string name, List<ItemTimeSpanPoint3DDouble> values)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint3DDouble(string name, ItemTimeSpanPoint3DDouble[] values)
			: base(ConstantTypes.EnumDataValueType.Double, name)
		{
		    this.values.AddRange(values);
		}
	}

	/// <summary>
	/// série hodnot
	/// </summary>
	public class DataValueItemsTimeSpanPoint3DString : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DString>
	{
		public DataValueItemsTimeSpanPoint3DString()
			: base(ConstantTypes.EnumDataValueType.String)
		{

		}
		public DataValueItemsTimeSpanPoint3DString(string name)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{

		}
		public DataValueItemsTimeSpanPoint3DString(string name, List<ItemTimeSpanPoint3DString> values)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{
		    this.values.AddRange(values);
		}
		public DataValueItemsTimeSpanPoint3DString(string name, ItemTimeSpanPoint3DString[] values)
			: base(ConstantTypes.EnumDataValueType.String, name)
		{
		    // Array order becomes series order, as in every list and array constructor in this
		    // file.
		    this.values.AddRange(values);
		}
	}
}
