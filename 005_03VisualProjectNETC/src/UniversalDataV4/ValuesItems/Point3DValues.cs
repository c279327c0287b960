/*
 * Groups time-span 3D point items into typed collections, one per element value type. The
 * non-generic class tags the value-type code with the 3D container flag before it reaches the
 * shared time-span base. Its generic namesake keeps the items in a List<T>. It answers both typed
 * calls and calls made through ItemAnyValueBase against that one list. Each concrete class
 * supplies its element code and may copy starting items in from a list or an array.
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
    /// The OR result names both the kind and the element. The Double collection, for instance, ends
    /// up with ItmsTmsPnt3D | Dbl.
    /// </summary>
    public class DataValueItemsTimeSpanPoint3DBase : DataValueItemsTimeSpanValueBase
    {
        public DataValueItemsTimeSpanPoint3DBase(ConstantTypes.EnumDataValueType valueType)
            : base(ConstantTypes.EnumDataValueType.ItmsTmsPnt3D | valueType)
        {

        }

        public DataValueItemsTimeSpanPoint3DBase(ConstantTypes.EnumDataValueType valueType, string name)
            : base(ConstantTypes.EnumDataValueType.ItmsTmsPnt3D | valueType, name)
        {

        }
    }

    /// <summary>
    /// It shares its name with the non-generic class and is told apart by its one type parameter. T
    /// needs only to derive from ItemTimeSpanPoint3DBase; no parameterless constructor is required
    /// here.
    /// </summary>
    public class DataValueItemsTimeSpanPoint3DBase<T> : DataValueItemsTimeSpanPoint3DBase
        where T : ItemTimeSpanPoint3DBase
    {
        /// <summary>
        /// Initialized before the base constructors run, so it is never null while a derived
        /// constructor body executes.
        /// </summary>
        protected List<T> values = new List<T>();

        public DataValueItemsTimeSpanPoint3DBase(ConstantTypes.EnumDataValueType valueType)
            : base(valueType)
        {

        }

        public DataValueItemsTimeSpanPoint3DBase(ConstantTypes.EnumDataValueType valueType, string name)
            : base(valueType, name)
        {

        }

        /// <summary>
        /// Hands back the list itself, not a copy. Only replacing it through this setter marks
        /// change, and the new list is kept by reference.
        /// </summary>
        [XmlIgnore]
        public List<T> Values
        {
            get { return values; }
            set { values = value; change = true; }
        }

        /// <summary>
        /// This overload takes a T directly and skips the cast made by the ItemAnyValueBase
        /// overload.
        /// </summary>
        public virtual void AddValue(T t)
        {
            values.Add(t);
        }

        #region Base related members

        /// <summary>
        /// Mirrors the list size, which bounds the indexes ValueToBase accepts.
        /// </summary>
        public override int ValueCount
        {
            get { return values.Count; }
        }

        /// <summary>
        /// It never returns false. An index below 0 or at least ValueCount throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public override bool ValueToBase(int index, out ItemAnyValueBase data)
        {
            data = values[index];
            return true;
        }

        [XmlIgnore]
        public override ItemAnyValueBase[] ValuesBase
        {
            // Returns a fresh array snapshot typed as ItemAnyValueBase[]. Its real element type is
            // T, so storing any other item type throws ArrayTypeMismatchException.
            get { return values.ToArray(); }
            // It replaces the whole list at once. An element of the wrong type raises
            // InvalidCastException during ToList, a null array raises ArgumentNullException, and
            // change stays as it was.
            set { values = value.Cast<T>().ToList(); }
        }

        /// <summary>
        /// An item that is not a T throws InvalidCastException before anything is added.
        /// </summary>
        public override void AddValue(ItemAnyValueBase item)
        {
            values.Add((T)item);
        }
        #endregion
    }

    /// <summary>
    /// Each concrete class passes its element code up. The seeding constructors append after the
    /// base has created the empty list, and null input throws from AddRange.
    /// </summary>
    public class DataValueItemsTimeSpanPoint3DBool : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DBool>
    {
        public DataValueItemsTimeSpanPoint3DBool()
            : base(ConstantTypes.EnumDataValueType.Bol)
        {
        }
        public DataValueItemsTimeSpanPoint3DBool(string name)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
        }
        public DataValueItemsTimeSpanPoint3DBool(string name, List<ItemTimeSpanPoint3DBool> values)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint3DBool(string name, ItemTimeSpanPoint3DBool[] values)
            : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
            this.values.AddRange(values);
        }
    }

    public class DataValueItemsTimeSpanPoint3DByte : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DByte>
    {
        public DataValueItemsTimeSpanPoint3DByte()
            : base(ConstantTypes.EnumDataValueType.Byt)
        {
        }
        public DataValueItemsTimeSpanPoint3DByte(string name)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
        }
        /// <summary>
        /// this.values is required because the constructor parameter shares the field's name.
        /// </summary>
        public DataValueItemsTimeSpanPoint3DByte(string name, List<ItemTimeSpanPoint3DByte> values)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint3DByte(string name, ItemTimeSpanPoint3DByte[] values)
            : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
            this.values.AddRange(values);
        }
    }

    public class DataValueItemsTimeSpanPoint3DInt32 : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DInt32>
    {
        public DataValueItemsTimeSpanPoint3DInt32()
            : base(ConstantTypes.EnumDataValueType.I32)
        {
        }
        public DataValueItemsTimeSpanPoint3DInt32(string name)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
        }
        public DataValueItemsTimeSpanPoint3DInt32(string name, List<ItemTimeSpanPoint3DInt32> values)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint3DInt32(string name, ItemTimeSpanPoint3DInt32[] values)
            : base(ConstantTypes.EnumDataValueType.I32, name)
        {
            this.values.AddRange(values);
        }
    }

    public class DataValueItemsTimeSpanPoint3DInt64 : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DInt64>
    {
        public DataValueItemsTimeSpanPoint3DInt64()
            : base(ConstantTypes.EnumDataValueType.I64)
        {
        }
        public DataValueItemsTimeSpanPoint3DInt64(string name)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
        }
        public DataValueItemsTimeSpanPoint3DInt64(string name, List<ItemTimeSpanPoint3DInt64> values)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint3DInt64(string name, ItemTimeSpanPoint3DInt64[] values)
            : base(ConstantTypes.EnumDataValueType.I64, name)
        {
            this.values.AddRange(values);
        }
    }

    public class DataValueItemsTimeSpanPoint3DDouble : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DDouble>
    {
        public DataValueItemsTimeSpanPoint3DDouble()
            : base(ConstantTypes.EnumDataValueType.Dbl)
        {
        }
        public DataValueItemsTimeSpanPoint3DDouble(string name)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
        }
        public DataValueItemsTimeSpanPoint3DDouble(string name, List<ItemTimeSpanPoint3DDouble> values)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint3DDouble(string name, ItemTimeSpanPoint3DDouble[] values)
            : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// Str is the element code for string 3D items; the rest repeats the pattern above.
    /// </summary>
    public class DataValueItemsTimeSpanPoint3DString : DataValueItemsTimeSpanPoint3DBase<ItemTimeSpanPoint3DString>
    {
        public DataValueItemsTimeSpanPoint3DString()
            : base(ConstantTypes.EnumDataValueType.Str)
        {
        }
        public DataValueItemsTimeSpanPoint3DString(string name)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
        }
        public DataValueItemsTimeSpanPoint3DString(string name, List<ItemTimeSpanPoint3DString> values)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsTimeSpanPoint3DString(string name, ItemTimeSpanPoint3DString[] values)
            : base(ConstantTypes.EnumDataValueType.Str, name)
        {
            this.values.AddRange(values);
        }
    }
}
