/*
 * Stores time-span 2D point items in lists, with one collection class per element value type. A
 * non-generic base joins the 2D container flag to the element code and hands it to the shared
 * time-span base. The generic layer owns a List<T> and exposes it two ways: typed through Values
 * and AddValue(T), and as ItemAnyValueBase through ValueCount, ValueToBase, ValuesBase and
 * AddValue(ItemAnyValueBase). Concrete classes only fix the element code and may seed the list
 * from a list or an array.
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
    /// Bitwise OR puts the container kind and the element type into one enum value. For example,
    /// the Bool collection passes Bol, so the base receives ItmsTmsPnt2D | Bol.
    /// </summary>
    public class DataValueItemsTimeSpanPoint2DBase : DataValueItemsTimeSpanValueBase
    {
        public DataValueItemsTimeSpanPoint2DBase(ConstantTypes.EnumDataValueType valueType)
            : base(ConstantTypes.EnumDataValueType.ItmsTmsPnt2D | valueType)
        {

        }

        public DataValueItemsTimeSpanPoint2DBase(ConstantTypes.EnumDataValueType valueType, string name)
            : base(ConstantTypes.EnumDataValueType.ItmsTmsPnt2D | valueType, name)
        {

        }
    }

    /// <summary>
    /// T must derive from ItemTimeSpanPoint2DBase and have a public parameterless constructor.
    /// Every base-facing member below reads or replaces the same list.
    /// </summary>
    public class DataValueItemsTimeSpanPoint2DGener<T> : DataValueItemsTimeSpanPoint2DBase
        where T : ItemTimeSpanPoint2DBase, new()
    {
        /// <summary>
        /// The field initializer runs before any constructor body, so subclass constructors can
        /// append to the list at once.
        /// </summary>
        protected List<T> values = new List<T>();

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

        }

        public DataValueItemsTimeSpanPoint2DGener(ConstantTypes.EnumDataValueType valueType, string name, T[] values)
            : base(valueType, name)
        {

        }
        /// <summary>
        /// The getter returns the live list, so edits through it leave change untouched. Assigning
        /// stores the given list by reference and sets change.
        /// </summary>
        [XmlIgnore]
        public List<T> Values
        {
            get { return values; }
            set { values = value; change = true; }
        }

        /// <summary>
        /// A T argument binds to this overload rather than the ItemAnyValueBase one, so no cast is
        /// made and change is not set.
        /// </summary>
        public virtual void AddValue(T t)
        {
            values.Add(t);
        }

        #region Base related members

        /// <summary>
        /// Valid indexes for ValueToBase run from 0 to ValueCount - 1.
        /// </summary>
        public override int ValueCount
        {
            get { return values.Count; }
        }

        /// <summary>
        /// Returns true whenever it returns at all. An index outside the list makes the indexer
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public override bool ValueToBase(int index, out ItemAnyValueBase data)
        {
            data = values[index];
            return true;
        }


        [XmlIgnore]
        public override ItemAnyValueBase[] ValuesBase
        {
            // ToArray makes a new T[] and hands it out as ItemAnyValueBase[] through array
            // covariance. Writing a non-T element into it throws ArrayTypeMismatchException, and
            // edits never reach the list.
            get { return values.ToArray(); }
            // ToList enumerates at once, so a non-T element throws InvalidCastException here. A
            // null array throws ArgumentNullException, and change is not set.
            set { values = value.Cast<T>().ToList(); }
        }

        /// <summary>
        /// Lets callers that only know ItemAnyValueBase add items. A non-T item throws
        /// InvalidCastException, while null is stored as is.
        /// </summary>
        public override void AddValue(ItemAnyValueBase item)
        {
            values.Add((T)item);
        }
        #endregion
    }

    /// <summary>
    /// The list and array constructors append the given items after base construction; a null
    /// argument makes AddRange throw ArgumentNullException.
    /// </summary>
    public class DataValueItemsTimeSpanPoint2DBool : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DBool>
    {
        public DataValueItemsTimeSpanPoint2DBool()
            : base(ConstantTypes.EnumDataValueType.Bol)
        {
        }
        public DataValueItemsTimeSpanPoint2DBool(string name)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
        }
        public DataValueItemsTimeSpanPoint2DBool(string name, List<ItemTimeSpanPoint2DBool> items)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
            values.AddRange(items);
        }
        public DataValueItemsTimeSpanPoint2DBool(string name, ItemTimeSpanPoint2DBool[] items)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
            values.AddRange(items);
        }
    }

    public class DataValueItemsTimeSpanPoint2DByte : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DByte>
    {
        public DataValueItemsTimeSpanPoint2DByte()
            : base(ConstantTypes.EnumDataValueType.Byt)
        {
        }
        public DataValueItemsTimeSpanPoint2DByte(string name)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
        }
        /// <summary>
        /// The parameter called values hides the field, so this.values is needed to reach the list.
        /// </summary>
        public DataValueItemsTimeSpanPoint2DByte(string name, List<ItemTimeSpanPoint2DByte> values)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint2DByte(string name, ItemTimeSpanPoint2DByte[] values)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
            this.values.AddRange(values);
        }
    }

    public class DataValueItemsTimeSpanPoint2DInt32 : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DInt32>
    {
        public DataValueItemsTimeSpanPoint2DInt32()
            : base(ConstantTypes.EnumDataValueType.I32)
        {
        }
        public DataValueItemsTimeSpanPoint2DInt32(string name)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
        }
        public DataValueItemsTimeSpanPoint2DInt32(string name, List<ItemTimeSpanPoint2DInt32> values)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint2DInt32(string name, ItemTimeSpanPoint2DInt32[] values)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
            this.values.AddRange(values);
        }
    }

    public class DataValueItemsTimeSpanPoint2DInt64 : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DInt64>
    {
        public DataValueItemsTimeSpanPoint2DInt64()
            : base(ConstantTypes.EnumDataValueType.I64)
        {
        }
        public DataValueItemsTimeSpanPoint2DInt64(string name)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
        }
        public DataValueItemsTimeSpanPoint2DInt64(string name, List<ItemTimeSpanPoint2DInt64> values)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint2DInt64(string name, ItemTimeSpanPoint2DInt64[] values)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
            this.values.AddRange(values);
        }
    }

    public class DataValueItemsTimeSpanPoint2DDouble : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DDouble>
    {
        public DataValueItemsTimeSpanPoint2DDouble()
            : base(ConstantTypes.EnumDataValueType.Dbl)
        {
        }
        public DataValueItemsTimeSpanPoint2DDouble(string name)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
        }
        public DataValueItemsTimeSpanPoint2DDouble(string name, List<ItemTimeSpanPoint2DDouble> values)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint2DDouble(string name, ItemTimeSpanPoint2DDouble[] values)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// String elements use the Str code; the shape matches the classes above.
    /// </summary>
    public class DataValueItemsTimeSpanPoint2DString : DataValueItemsTimeSpanPoint2DGener<ItemTimeSpanPoint2DString>
    {
        public DataValueItemsTimeSpanPoint2DString()
            : base(ConstantTypes.EnumDataValueType.Str)
        {
        }
        public DataValueItemsTimeSpanPoint2DString(string name)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
        }
        public DataValueItemsTimeSpanPoint2DString(string name, List<ItemTimeSpanPoint2DString> values)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint2DString(string name, ItemTimeSpanPoint2DString[] values)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
            this.values.AddRange(values);
        }
    }
}
