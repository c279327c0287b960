/*
 * Generic info node that owns a typed child collection of T, exposes it as Items, and maps the
 * untyped ItemsAllBase onto the same collection, so Compare in DataValueHighBase sees these
 * children.
 */
using System.Collections.Generic;
using System.Linq;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Xml.Serialization;
using UniversalDataV4.Values;
using UniversalDataV4.Items;

namespace UniversalDataV4.ValuesInfos
{
    public class DataValueInfoHigh2Base<T>:DataValueInfoHighBase where T : DataValueExtBase, new()
    {
        /// <summary>
        /// Created at construction, so a node built without children still has an empty collection.
        /// </summary>
        protected Items<T> items = new Items<T>();

        public DataValueInfoHigh2Base(EnumDataValueType dataValueType)
            : base(dataValueType | EnumDataValueType.Inf)
        { }
        public DataValueInfoHigh2Base(EnumDataValueType dataValueType, string name)
            : base(dataValueType | EnumDataValueType.Inf, name)
        { }
        /// <summary>
        /// The list is copied to an array before AddRange. The Inf flag is ORed again by the next
        /// base constructor, which leaves the flags unchanged.
        /// </summary>
        public DataValueInfoHigh2Base(EnumDataValueType dataValueType, string name, List<T> items)
            : base(dataValueType | EnumDataValueType.Inf, name)
        {
            this.items.AddRange(items.ToArray());
        }
        public DataValueInfoHigh2Base(EnumDataValueType dataValueType, string name, T[] items)
            : base(dataValueType | EnumDataValueType.Inf, name)
        {
            this.items.AddRange(items);
        }
        [XmlIgnore]
        public Items<T> Items
        {
            get
            {
                return items;
            }
        }
        [XmlIgnore]
        override public DataValueExtBase[] ItemsAllBase
        {
            get
            {
                return items.AllBase;
            }
            set
            {
                items.AllBase = value;
            }
        }
    }
}
