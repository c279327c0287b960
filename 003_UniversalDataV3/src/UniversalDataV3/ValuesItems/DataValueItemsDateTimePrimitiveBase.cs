/*
 * Holds typed collections of timestamped primitive items. One generic base keeps a List<T> of
 * ItemDatePrimitiveBase-derived items and lets callers read, replace or append them. Nine
 * subclasses each fix T to one item type and pass the matching EnumDataValueType member up. Every
 * constructor path ends in DataValueItemsDateTimeValueBase, which combines the
 * ItemsDateTimePrimitive flag with the element type, so the value type records both the container
 * kind and the element kind. Items passed in at construction are copied into the instance's own
 * list, while the Values setter installs the caller's list as it is.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UniversalDataV3.Constants;
using EnumDataValueType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType;
using UniversalDataV3.Convert;
using UniversalDataV3.DataBinaryDeepCode;
using UniversalDataV3.DataBinaryDeepCode.Interfaces;
using UniversalDataV3.Deep;
using UniversalDataV3.Exceptions;
using UniversalDataV3.Values;

namespace UniversalDataV3.ValuesItems
{
    /// <remarks>31.05.2019 20:45:23</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimePrimitiveBase : DataValueItemsDateTimeValueBase
    {
        /// <summary>
        /// ORs in ItemsDateTimePrimitive before passing the type up, and the next base ORs the same
        /// flag again. OR-ing a flag twice leaves the bits unchanged, so Bool becomes
        /// ItemsDateTimePrimitive | Bool either way.
        /// </summary>
        public DataValueItemsDateTimePrimitiveBase(EnumDataValueType valueType) : base(EnumDataValueType.ItemsDateTimePrimitive | valueType)
        { }

        public DataValueItemsDateTimePrimitiveBase(EnumDataValueType valueType, string name) : base(EnumDataValueType.ItemsDateTimePrimitive | valueType, name)
        { }     
    }

    /// <remarks>01.04.2019 15:55:41</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimePrimitiveGenerBase<T> : DataValueItemsDateTimePrimitiveBase where T: ItemDatePrimitiveBase
    {
        /// <summary>
        /// Backing store for all items. It is created empty with the instance, so ValueCount is 0
        /// and AddValue works with no setup. It can become null only if null is assigned through
        /// Values.
        /// </summary>
        protected List<T> values = new List<T>();


        public DataValueItemsDateTimePrimitiveGenerBase(EnumDataValueType valueType) : base(valueType)
        { }

        public DataValueItemsDateTimePrimitiveGenerBase(EnumDataValueType valueType, string name) : base(valueType, name)
        { }

        /// <summary>
        /// Copies the elements of the given list into the internal list rather than keeping the
        /// caller's list, so later changes to that list do not reach this instance. A null list
        /// makes AddRange throw ArgumentNullException.
        /// </summary>
        public DataValueItemsDateTimePrimitiveGenerBase(EnumDataValueType valueType, string name, List<T> values) : base(valueType, name)
        {
            this.values.AddRange(values);
        }

        /// <summary>
        /// Copies the array's elements the same way as the list overload; an empty array leaves the
        /// list empty.
        /// </summary>
        public DataValueItemsDateTimePrimitiveGenerBase(EnumDataValueType valueType, string name, T[] values) : base(valueType, name)
        {
            this.values.AddRange(values);

        }

        /// <summary>
        /// Kept out of XML. The getter hands out the live internal list, so edits made through it
        /// change this instance without setting change. The setter stores the given reference
        /// itself, with no copy, and marks the value changed.
        /// </summary>
        [XmlIgnore]
        public List<T> Values { get { return values; } set { this.values = value; change = true; } }

        /// <remarks>28.08.2019 15:28:54</remarks>
        public virtual void AddValue(T t)
        {
            // Appends one item to the internal list without setting change. This is a separate
            // overload taking T, not an override of the base AddValue(ItemDateTimeValueBase).
            this.values.Add(t);
        }

        /// <summary>
        /// Count of the internal list, for example 3 after constructing with a 3-element array and
        /// before any AddValue.
        /// </summary>
        public override int ValueCount { get { return values.Count; } }
    }

    #region ItemsDateTimePrimitive 
    //---------------------------------------------------------------------------
    /// <remarks>31.05.2019 21:18:00</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimePrimitiveBool : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveBool>
    {
        /// <summary>
        /// Each concrete class below follows one pattern: T fixes the item type, and the
        /// constructor passes the matching EnumDataValueType member up to the generic base, here
        /// Bool.
        /// </summary>
        public DataValueItemsDateTimePrimitiveBool() : base(EnumDataValueType.Bool)
        { }

        public DataValueItemsDateTimePrimitiveBool(string name) : base(EnumDataValueType.Bool, name)
        { }

        /// <summary>
        /// Chains to this(name) so the name and type are set first, then copies the items into the
        /// still-empty list.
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

    /// <remarks>31.05.2019 21:18:02</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimePrimitiveByte : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveByte>
    {
        public DataValueItemsDateTimePrimitiveByte() : base(EnumDataValueType.Byte)
        { }

        public DataValueItemsDateTimePrimitiveByte(string name) : base(EnumDataValueType.Byte, name)
        { }

        public DataValueItemsDateTimePrimitiveByte(string name, List<ItemDateTimePrimitiveByte> values) : this(name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsDateTimePrimitiveByte(string name, ItemDateTimePrimitiveByte[] values) : this(name)
        {
            this.values.AddRange(values);

        }
    }

    /// <remarks>31.05.2019 21:18:03</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimePrimitiveInt32 : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveInt32>
    {
        public DataValueItemsDateTimePrimitiveInt32() : base(EnumDataValueType.Int32)
        { }

        public DataValueItemsDateTimePrimitiveInt32(string name) : base(EnumDataValueType.Int32, name)
        { }

        public DataValueItemsDateTimePrimitiveInt32(string name, List<ItemDateTimePrimitiveInt32> values) : this(name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsDateTimePrimitiveInt32(string name, ItemDateTimePrimitiveInt32[] values) : this(name)
        {
            this.values.AddRange(values);

        }
    }

    /// <remarks>31.05.2019 21:18:05</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimePrimitiveInt64 : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveInt64>
    {
        public DataValueItemsDateTimePrimitiveInt64() : base(EnumDataValueType.Int64)
        { }

        public DataValueItemsDateTimePrimitiveInt64(string name) : base(EnumDataValueType.Int64, name)
        { }

        public DataValueItemsDateTimePrimitiveInt64(string name, List<ItemDateTimePrimitiveInt64> values) : this(name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsDateTimePrimitiveInt64(string name, ItemDateTimePrimitiveInt64[] values) : this(name)
        {
            this.values.AddRange(values);

        }
    }

    /// <remarks>31.05.2019 21:18:09</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimePrimitiveDouble : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveDouble>
    {
        public DataValueItemsDateTimePrimitiveDouble() : base(EnumDataValueType.Double)
        { }

        public DataValueItemsDateTimePrimitiveDouble(string name) : base(EnumDataValueType.Double, name)
        { }

        public DataValueItemsDateTimePrimitiveDouble(string name, List<ItemDateTimePrimitiveDouble> values) : this(name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsDateTimePrimitiveDouble(string name, ItemDateTimePrimitiveDouble[] values) : this(name)
        {
            this.values.AddRange(values);

        }
    }

    /// <remarks>31.05.2019 21:18:11</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueItemsDateTimePrimitiveString : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveString>
    {
        public DataValueItemsDateTimePrimitiveString() : base(EnumDataValueType.String)
        { }

        public DataValueItemsDateTimePrimitiveString(string name) : base(EnumDataValueType.String, name)
        { }

        public DataValueItemsDateTimePrimitiveString(string name, List<ItemDateTimePrimitiveString> values) : this(name)
        {
            this.values.AddRange(values);
        }
        public DataValueItemsDateTimePrimitiveString(string name, ItemDateTimePrimitiveString[] values) : this(name)
        {
            this.values.AddRange(values);

        }
    }
    //---------------------------------------------------------------------------
    /// <remarks>31.05.2019 21:18:12</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueListDateTimeAndValuePrimitiveInt8 : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveInt8>
    {
        /// <summary>
        /// Follows the same pattern for Int8 items, so the resulting value type is
        /// ItemsDateTimePrimitive | Int8.
        /// </summary>
        public DataValueListDateTimeAndValuePrimitiveInt8() : base(EnumDataValueType.Int8)
        { }

        public DataValueListDateTimeAndValuePrimitiveInt8(string name) : base(EnumDataValueType.Int8, name)
        { }

        public DataValueListDateTimeAndValuePrimitiveInt8(string name, List<ItemDateTimePrimitiveInt8> values) : this(name)
        {
            this.values.AddRange(values);
        }
        public DataValueListDateTimeAndValuePrimitiveInt8(string name, ItemDateTimePrimitiveInt8[] values) : this(name)
        {
            this.values.AddRange(values);

        }
    }

    /// <remarks>31.05.2019 21:18:14</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueListDateTimeAndValuePrimitiveInt16 : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveInt16>
    {
        public DataValueListDateTimeAndValuePrimitiveInt16() : base(EnumDataValueType.Int16)
        { }

        public DataValueListDateTimeAndValuePrimitiveInt16(string name) : base(EnumDataValueType.Int16, name)
        { }

        public DataValueListDateTimeAndValuePrimitiveInt16(string name, List<ItemDateTimePrimitiveInt16> values) : this(name)
        {
            this.values.AddRange(values);
        }
        public DataValueListDateTimeAndValuePrimitiveInt16(string name, ItemDateTimePrimitiveInt16[] values) : this(name)
        {
            this.values.AddRange(values);

        }
    }

    /// <remarks>31.05.2019 21:18:16</remarks>
    /// <remarks>29.09.2023 20:21:40</remarks>
    public class DataValueListDateTimeAndValuePrimitiveUInt16 : DataValueItemsDateTimePrimitiveGenerBase<ItemDateTimePrimitiveUInt16>
    {
        public DataValueListDateTimeAndValuePrimitiveUInt16() : base(EnumDataValueType.UInt16)
        { }

        public DataValueListDateTimeAndValuePrimitiveUInt16(string name) : base(EnumDataValueType.UInt16, name)
        { }

        public DataValueListDateTimeAndValuePrimitiveUInt16(string name, List<ItemDateTimePrimitiveUInt16> values) : this(name)
        {
            this.values.AddRange(values);
        }
        /// <summary>
        /// Array form of the UInt16 constructor; an empty array leaves ValueCount at 0.
        /// </summary>
        public DataValueListDateTimeAndValuePrimitiveUInt16(string name, ItemDateTimePrimitiveUInt16[] values) : this(name)
        {
            this.values.AddRange(values);

        }
    }

    #endregion
}
