/*
 * Containers that hold a sequence of uni items together with metadata describing them.
 * DataValueItemsUniBase records the container and item class names, the index and value types, and
 * the number of values per item. DataValueItemsNumberUniBase<T> fixes the index type to Number and
 * keeps the items in a List<T>. The two concrete containers pair with ItemDefaultDoubles, whose
 * size is given at construction, and ItemIMU9Double, which has nine values. Both expose the list
 * as an ItemUniBase array through ValuesBase.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UniversalDataV4.Constants;
using UniversalDataV4.Exceptions;
using UniversalDataV4.Values;

namespace UniversalDataV4.ValuesItemsUni
{
    public class DataValueItemsUniBase : DataValueItemsAnyValueBase
    {
        public DataValueItemsUniBase(string itemsClassName, string itemClassName,
            Constants.Constants.EnumIndexType itemClassIndex, Constants.Constants.EnumValueType itemClassValue, int valuesInItem)
            : base(ConstantTypes.EnumDataValueType.ItmsUni)
        { 
            ItemsClassName = itemsClassName;
            ItemClassName = itemClassName;
            ItemClassIndex = itemClassIndex;
            ItemValueType = itemClassValue;
            ItemValueCount = valuesInItem;
        }
        public string ItemsClassName { get; set; }
        public string ItemClassName { get; set; }
        public Constants.Constants.EnumValueType ItemValueType { get; set; }

        public int ItemValueCount{ get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays 0 until assigned.
        /// </summary>
        public int ItemValueDest { get; set; }

        public Constants.Constants.EnumIndexType ItemClassIndex { get; set; }

        /// <summary>
        /// Plain storage in this class; the concrete containers override it with a view over their
        /// list.
        /// </summary>
        public virtual ItemUniBase[] ValuesBase { get; set; }

        public virtual void AddValueUni(ItemUniBase item) { }
    }

    public class DataValueItemsNumberUniBase : DataValueItemsUniBase
    {
        public DataValueItemsNumberUniBase(string itemsClassName, string itemClassName, Constants.Constants.EnumValueType itemClassValue, int valuesInItem)
            : base(itemsClassName, itemClassName, Constants.Constants.EnumIndexType.Number, itemClassValue, valuesInItem){}
    }

    public class DataValueItemsNumberUniBase<T> : DataValueItemsNumberUniBase where T : ItemNumberUniBase
    {
        public List<T> values = new List<T>();

        public DataValueItemsNumberUniBase(string itemsClassName, string itemClassName, Constants.Constants.EnumValueType itemClassValue, int valuesInItem)
            : base(itemsClassName, itemClassName, itemClassValue, valuesInItem){}

        public override void AddValueUni(ItemUniBase item)
        {
            // Throws InvalidCastException when the item is not a T, e.g. an ItemIMU9Double added
            // to a Default-doubles container. The item's Length is not compared with
            // ItemValueCount.
            values.Add((T)item);
        }

        /// <summary>
        /// Counts items, not the numbers inside them: three IMU items give 3, not 27.
        /// </summary>
        public override int ValueCount{ get{ return values.Count; } }
    }

    public class DataValueItemsNumberDefaultDoubles : DataValueItemsNumberUniBase<ItemDefaultDoubles>
    {
        public DataValueItemsNumberDefaultDoubles(int size) : base(
          typeof(DataValueItemsNumberDefaultDoubles).Name, typeof(ItemDefaultDoubles).Name, Constants.Constants.EnumValueType.Double, size) { }

        /// <summary>
        /// The getter builds a new array on each call, so resizing or reassigning its slots leaves
        /// the list unchanged, though the item objects are shared. The setter replaces the whole
        /// list; it throws on a null array or on the first element that is not an
        /// ItemDefaultDoubles.
        /// </summary>
        public override ItemUniBase[] ValuesBase { get { return values.ToArray(); } set { values = value.Cast<ItemDefaultDoubles>().ToList(); } }
    }
    public class DataValueItemsNumberIMU9Double : DataValueItemsNumberUniBase<ItemIMU9Double>
    {
        /// <summary>
        /// Values per item are fixed at 9, matching ItemIMU9Double.
        /// </summary>
        public DataValueItemsNumberIMU9Double() : base(
          typeof(DataValueItemsNumberIMU9Double).Name, typeof(ItemIMU9Double).Name, Constants.Constants.EnumValueType.Double, 9) { }

        public override ItemUniBase[] ValuesBase { get { return values.ToArray(); } set { values = value.Cast<ItemIMU9Double>().ToList(); } }
    }
}
