/*
 * Keeps time-span primitive items in typed lists, with one collection class per element value
 * type. Construction runs from a concrete class through the generic layer to the non-generic base.
 * That base stamps the primitive container flag onto the element code for the shared time-span
 * base. All reads, counts, snapshots and additions, typed or via ItemAnyValueBase, act on one
 * protected List<T>. Only replacing that list through Values sets change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using UniversalDataV4.Constants;
using UniversalDataV4.Exceptions;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItems
{
    /// <summary>
    /// For example, the Int64 collection passes I64 and the base receives ItmsTmsPrm | I64, a code
    /// carrying both container and element bits.
    /// </summary>
    public class DataValueItemsTimeSpanPrimitiveBase : DataValueItemsTimeSpanValueBase
    {
        public DataValueItemsTimeSpanPrimitiveBase(ConstantTypes.EnumDataValueType valueType)
            : base(ConstantTypes.EnumDataValueType.ItmsTmsPrm | valueType)
        {

        }

        public DataValueItemsTimeSpanPrimitiveBase(ConstantTypes.EnumDataValueType valueType, string name)
            : base(ConstantTypes.EnumDataValueType.ItmsTmsPrm | valueType, name)
        {

        }
    }

    /// <summary>
    /// It has the same name as the non-generic base but a different arity. T must derive from
    /// ItemTimeSpanPrimitiveBase, and no parameterless constructor is demanded.
    /// </summary>
    public class DataValueItemsTimeSpanPrimitiveBase<T> : DataValueItemsTimeSpanPrimitiveBase
        where T : ItemTimeSpanPrimitiveBase
    {
        /// <summary>
        /// It exists before any constructor body runs, so derived constructors may call AddRange on
        /// it directly.
        /// </summary>
        protected List<T> values = new List<T>();

        public DataValueItemsTimeSpanPrimitiveBase(ConstantTypes.EnumDataValueType valueType)
            : base(valueType)
        {

        }

        public DataValueItemsTimeSpanPrimitiveBase(ConstantTypes.EnumDataValueType valueType, string name)
            : base(valueType, name)
        {

        }

        /// <summary>
        /// Exposes the live list, so callers can mutate it without setting change. Assignment keeps
        /// the caller's list by reference and sets change.
        /// </summary>
        [XmlIgnore]
        public List<T> Values
        {
            get { return values; }
            set { values = value; change = true; }
        }

        /// <summary>
        /// Chosen over the base-typed overload when the argument is statically a T, so it needs no
        /// cast.
        /// </summary>
        public virtual void AddValue(T t)
        {
            values.Add(t);
        }

        #region Base related members

        /// <summary>
        /// It always equals the list's current length, so the last valid index is ValueCount - 1.
        /// </summary>
        public override int ValueCount
        {
            get { return values.Count; }
        }

        [XmlIgnore]
        public override ItemAnyValueBase[] ValuesBase
        {
            // The copy is a T[] seen as ItemAnyValueBase[]. It is detached from the list, and
            // storing a non-T item into it throws ArrayTypeMismatchException.
            get { return values.ToArray(); }
            // Conversion is eager. A non-T element stops it with InvalidCastException and a null
            // array with ArgumentNullException, leaving the old list in place.
            set { values = value.Cast<T>().ToList(); }
        }

        /// <summary>
        /// The true result carries no information. Out-of-range indexes throw
        /// ArgumentOutOfRangeException rather than returning false.
        /// </summary>
        public override bool ValueToBase(int index, out ItemAnyValueBase data)
        {
            data = values[index];
            return true;
        }

        /// <summary>
        /// Casting to T throws InvalidCastException for items of another type; null passes the cast
        /// and is stored.
        /// </summary>
        public override void AddValue(ItemAnyValueBase item)
        {
            values.Add((T)item);
        }
        #endregion
    }

    /// <summary>
    /// Concrete classes differ only in element code and item type. The seeding constructors copy
    /// the given items into the already-created list.
    /// </summary>
    public class DataValueItemsTimeSpanPrimitiveBool : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveBool>
    {
        public DataValueItemsTimeSpanPrimitiveBool()
            : base(ConstantTypes.EnumDataValueType.Bol)
        {
        }
        public DataValueItemsTimeSpanPrimitiveBool(string name)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
        }
        /// <summary>
        /// Here the parameter is called items, so values refers to the field without this.
        /// </summary>
        public DataValueItemsTimeSpanPrimitiveBool(string name, List<ItemTimeSpanPrimitiveBool> items)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsTimeSpanPrimitiveBool(string name, ItemTimeSpanPrimitiveBool[] items)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
            values.AddRange(items);
        }
    }

    public class DataValueItemsTimeSpanPrimitiveByte : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveByte>
    {
        public DataValueItemsTimeSpanPrimitiveByte()
            : base(ConstantTypes.EnumDataValueType.Byt)
        {
        }
        public DataValueItemsTimeSpanPrimitiveByte(string name)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
        }
        public DataValueItemsTimeSpanPrimitiveByte(string name, List<ItemTimeSpanPrimitiveByte> items)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsTimeSpanPrimitiveByte(string name, ItemTimeSpanPrimitiveByte[] items)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
            values.AddRange(items);
        }
    }

    public class DataValueItemsTimeSpanPrimitiveInt32 : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveInt32>
    {
        public DataValueItemsTimeSpanPrimitiveInt32()
            : base(ConstantTypes.EnumDataValueType.I32)
        {
        }
        public DataValueItemsTimeSpanPrimitiveInt32(string name)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
        }
        public DataValueItemsTimeSpanPrimitiveInt32(string name, List<ItemTimeSpanPrimitiveInt32> items)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsTimeSpanPrimitiveInt32(string name, ItemTimeSpanPrimitiveInt32[] items)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
            values.AddRange(items);
        }
    }

    public class DataValueItemsTimeSpanPrimitiveInt64 : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveInt64>
    {
        public DataValueItemsTimeSpanPrimitiveInt64()
            : base(ConstantTypes.EnumDataValueType.I64)
        {
        }
        public DataValueItemsTimeSpanPrimitiveInt64(string name)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
        }
        public DataValueItemsTimeSpanPrimitiveInt64(string name, List<ItemTimeSpanPrimitiveInt64> items)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsTimeSpanPrimitiveInt64(string name, ItemTimeSpanPrimitiveInt64[] items)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
            values.AddRange(items);
        }
    }

    public class DataValueItemsTimeSpanPrimitiveDouble : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveDouble>
    {
        public DataValueItemsTimeSpanPrimitiveDouble()
            : base(ConstantTypes.EnumDataValueType.Dbl)
        {
        }
        public DataValueItemsTimeSpanPrimitiveDouble(string name)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
        }
        public DataValueItemsTimeSpanPrimitiveDouble(string name, List<ItemTimeSpanPrimitiveDouble> items)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsTimeSpanPrimitiveDouble(string name, ItemTimeSpanPrimitiveDouble[] items)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
            values.AddRange(items);
        }
    }

    /// <summary>
    /// The Str code pairs with string items; the constructors follow the same shape as the classes
    /// above.
    /// </summary>
    public class DataValueItemsTimeSpanPrimitiveString : DataValueItemsTimeSpanPrimitiveBase<ItemTimeSpanPrimitiveString>
    {
        public DataValueItemsTimeSpanPrimitiveString()
            : base(ConstantTypes.EnumDataValueType.Str)
        {
        }
        public DataValueItemsTimeSpanPrimitiveString(string name)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
        }
        public DataValueItemsTimeSpanPrimitiveString(string name, List<ItemTimeSpanPrimitiveString> items)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsTimeSpanPrimitiveString(string name, ItemTimeSpanPrimitiveString[] items)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
            values.AddRange(items);
        }
    }
}
