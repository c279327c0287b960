/*
 * Holds a series of item objects of one element type in a typed list and exposes that list to the
 * rest of the value hierarchy. The generic base owns the List<T>, fills it from the constructors
 * by copying elements in, and reports its length through ValueCount. Each concrete subclass only
 * binds T to one item type and passes the matching EnumDataValueType code up the chain, where
 * DataValueItemsDateTimeValueBase ORs in the ItmsDtmPrm flag. Replacing the whole list through
 * Values marks the object changed, but appending through AddValue or the constructors leaves the
 * change flag alone.
 */
namespace UniversalDataV4.ValuesItems
{
    using System.Collections.Generic;
    using Constants;
    using Exceptions;
    using XmlSerial = System.Xml.Serialization;

    /// <summary>
	/// Базовый класс, DataValueItemsDateTimePrimitiveGenerBase&lt;T&gt; наследует класс DataValueItemsDateTimePrimitiveBase и реализует свойства и функции.<br/> 
	/// Имеет параметр типа <seealso cref="ItemDatePrimitiveBase"/>.<para/>         
	/// </summary>
    public class DataValueItemsDateTimePrimitiveGenerBase<T> : DataValueItemsDateTimePrimitiveBase where T : ItemDatePrimitiveBase
    {
        /// <summary>
        /// Created empty for every instance, so ValueCount is 0 and AddValue works with no setup.
        /// The constructors that take values append to this list rather than replacing it.
        /// </summary>
        protected List<T> values = new List<T>();
        public DataValueItemsDateTimePrimitiveGenerBase(ConstantTypes.EnumDataValueType valueType) : base(valueType)
        {
        }
        public DataValueItemsDateTimePrimitiveGenerBase(ConstantTypes.EnumDataValueType valueType, string name) :
            base(valueType, name)
        {
        }

        /// <summary>
        /// Copies the caller's elements into the internal list, so later adds or removals on the
        /// caller's list do not affect this object, though both lists share the same item objects.
        /// A null list makes AddRange throw ArgumentNullException.
        /// </summary>
        public DataValueItemsDateTimePrimitiveGenerBase(ConstantTypes.EnumDataValueType valueType, string name, List<T> values) :
            base(valueType, name)
        {
            this.values.AddRange(values);
        }

        /// <summary>
        /// Works like the list overload but takes an array. For a three-element array, ValueCount
        /// is 3 right after construction.
        /// </summary>
        public DataValueItemsDateTimePrimitiveGenerBase(ConstantTypes.EnumDataValueType valueType, string name, T[] values) :
            base(valueType, name)
        {
            this.values.AddRange(values);
        }

        /// <summary>
        /// Kept out of XML. The setter stores the given list reference as is, so later edits
        /// through the caller's reference show up here, and it sets change. Assigning null makes
        /// ValueCount and AddValue throw NullReferenceException.
        /// </summary>
        [XmlSerial.XmlIgnore]
        public List<T> Values { get => values; set { values = value; change = true; } }
        /// <summary>
        /// A new overload taking T, separate from the base AddValue(ItemDateTimeValueBase). A call
        /// made through a base-typed reference goes to the base method instead. It appends to the
        /// list without setting change.
        /// </summary>
        public virtual void AddValue(T t)
        {
            values.Add(t);
        }
        /// <summary>
        /// Reports the current list length, for example 0 after the parameterless constructor and 2
        /// after two AddValue calls.
        /// </summary>
        public override int ValueCount
        {
            get { return values.Count; }
        }
    }

#region
    /// <summary>
    /// Binds T to the Bool item type and fixes the type code Bol. It and each of the following
    /// classes repeat the same four constructors, differing only in item type and code.
    /// </summary>
    public class DataValueItemsDateTimePrimitiveBool :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveBool>
    {
        public DataValueItemsDateTimePrimitiveBool() : base(ConstantTypes.EnumDataValueType.Bol)
        {
        }

        public DataValueItemsDateTimePrimitiveBool(string name) : base(ConstantTypes.EnumDataValueType.Bol, name)
        {
        }

        /// <summary>
        /// Chains to the name constructor first so the type code and name are set, then copies the
        /// given items. The list and array constructors of every subclass below follow the same two
        /// steps.
        /// </summary>
        public DataValueItemsDateTimePrimitiveBool(string name, List<ItemDateTimePrimitiveBool> values) : this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueItemsDateTimePrimitiveBool(string name, ItemDateTimePrimitiveBool[] values) : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// Byte item series with type code Byt.
    /// </summary>
    public class DataValueItemsDateTimePrimitiveByte :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveByte>
    {
        public DataValueItemsDateTimePrimitiveByte() : base(ConstantTypes.EnumDataValueType.Byt)
        {
        }

        public DataValueItemsDateTimePrimitiveByte(string name) : base(ConstantTypes.EnumDataValueType.Byt, name)
        {
        }

        public DataValueItemsDateTimePrimitiveByte(string name, List<ItemDateTimePrimitiveByte> values) : this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueItemsDateTimePrimitiveByte(string name, ItemDateTimePrimitiveByte[] values) : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// Int32 item series with type code I32.
    /// </summary>
    public class DataValueItemsDateTimePrimitiveInt32 :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveInt32>
    {
        public DataValueItemsDateTimePrimitiveInt32() : base(ConstantTypes.EnumDataValueType.I32)
        {
        }

        public DataValueItemsDateTimePrimitiveInt32(string name) : base(ConstantTypes.EnumDataValueType.I32, name)
        {
        }

        public DataValueItemsDateTimePrimitiveInt32(string name, List<ItemDateTimePrimitiveInt32> values) : this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueItemsDateTimePrimitiveInt32(string name, ItemDateTimePrimitiveInt32[] values) : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// Int64 item series with type code I64.
    /// </summary>
    public class DataValueItemsDateTimePrimitiveInt64 :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveInt64>
    {
        public DataValueItemsDateTimePrimitiveInt64() : base(ConstantTypes.EnumDataValueType.I64)
        {
        }

        public DataValueItemsDateTimePrimitiveInt64(string name) : base(ConstantTypes.EnumDataValueType.I64, name)
        {
        }

        public DataValueItemsDateTimePrimitiveInt64(string name, List<ItemDateTimePrimitiveInt64> values) : this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueItemsDateTimePrimitiveInt64(string name, ItemDateTimePrimitiveInt64[] values) : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// Double item series with type code Dbl.
    /// </summary>
    public class DataValueItemsDateTimePrimitiveDouble :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveDouble>
    {
        public DataValueItemsDateTimePrimitiveDouble() : base(ConstantTypes.EnumDataValueType.Dbl)
        {
        }

        public DataValueItemsDateTimePrimitiveDouble(string name) : base(ConstantTypes.EnumDataValueType.Dbl, name)
        {
        }

        public DataValueItemsDateTimePrimitiveDouble(string name, List<ItemDateTimePrimitiveDouble> values) : this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueItemsDateTimePrimitiveDouble(string name, ItemDateTimePrimitiveDouble[] values) : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// String item series with type code Str.
    /// </summary>
    public class DataValueItemsDateTimePrimitiveString :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveString>
    {
        public DataValueItemsDateTimePrimitiveString() : base(ConstantTypes.EnumDataValueType.Str)
        {
        }

        public DataValueItemsDateTimePrimitiveString(string name) : base(ConstantTypes.EnumDataValueType.Str, name)
        {
        }

        public DataValueItemsDateTimePrimitiveString(string name, List<ItemDateTimePrimitiveString> values) : this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueItemsDateTimePrimitiveString(string name, ItemDateTimePrimitiveString[] values) : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// Follows the same pattern under the DataValueList name prefix, binding the Int8 item type and
    /// code I8.
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveInt8 :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveInt8>
    {
        public DataValueListDateTimeAndValuePrimitiveInt8() : base(ConstantTypes.EnumDataValueType.I8)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveInt8(string name) : base(ConstantTypes.EnumDataValueType.I8, name)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveInt8(string name, List<ItemDateTimePrimitiveInt8> values) :
            this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueListDateTimeAndValuePrimitiveInt8(string name, ItemDateTimePrimitiveInt8[] values)
            : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// Int16 item series with type code I16.
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveInt16 :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveInt16>
    {
        public DataValueListDateTimeAndValuePrimitiveInt16() : base(ConstantTypes.EnumDataValueType.I16)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveInt16(string name) : base(ConstantTypes.EnumDataValueType.I16,
            name)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveInt16(string name, List<ItemDateTimePrimitiveInt16> values) :
            this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueListDateTimeAndValuePrimitiveInt16(string name, ItemDateTimePrimitiveInt16[] values)
            : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// UInt16 item series with type code U16.
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveUInt16 :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveUInt16>
    {
        public DataValueListDateTimeAndValuePrimitiveUInt16() : base(ConstantTypes.EnumDataValueType.U16)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveUInt16(string name) : base(ConstantTypes.EnumDataValueType.U16,
            name)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveUInt16(string name, List<ItemDateTimePrimitiveUInt16> values) :
            this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueListDateTimeAndValuePrimitiveUInt16(string name, ItemDateTimePrimitiveUInt16[] values)
            : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// UInt32 item series with type code U32.
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveUInt32 :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveUInt32>
    {
        public DataValueListDateTimeAndValuePrimitiveUInt32() : base(ConstantTypes.EnumDataValueType.U32)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveUInt32(string name) : base(ConstantTypes.EnumDataValueType.U32,
            name)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveUInt32(string name, List<ItemDateTimePrimitiveUInt32> values) :
            this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueListDateTimeAndValuePrimitiveUInt32(string name, ItemDateTimePrimitiveUInt32[] values)
            : this(name)
        {
            this.values.AddRange(values);
        }
    }

    /// <summary>
    /// UInt64 item series with type code U64.
    /// </summary>
    public class DataValueListDateTimeAndValuePrimitiveUInt64 :
        DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveUInt64>
    {
        public DataValueListDateTimeAndValuePrimitiveUInt64() : base(ConstantTypes.EnumDataValueType.U64)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveUInt64(string name) : base(ConstantTypes.EnumDataValueType.U64,
            name)
        {
        }

        public DataValueListDateTimeAndValuePrimitiveUInt64(string name, List<ItemDateTimePrimitiveUInt64> values) :
            this(name)
        {
            this.values.AddRange(values);
        }

        public DataValueListDateTimeAndValuePrimitiveUInt64(string name, ItemDateTimePrimitiveUInt64[] values)
            : this(name)
        {
            this.values.AddRange(values);
        }
    }

    #endregion
}
