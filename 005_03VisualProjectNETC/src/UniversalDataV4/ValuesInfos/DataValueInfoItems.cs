/*
 * Info node whose children are any DataValueExtBase values held in an ItemsExt collection, tagged
 * Itms, with ItemsAllBase mapped onto that collection for Compare.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalDataV4.Values;
using System.Xml.Serialization;
using UniversalDataV4.Items;
using static UniversalDataV4.Constants.ConstantTypes;

namespace UniversalDataV4.ValuesInfos
{
    [XmlRoot("DVInfItms")]
    public class DataValueInfoItems:DataValueInfoHighBase
    {
        /// <summary>
        /// Created at construction, so a node without children starts with an empty collection.
        /// </summary>
        protected ItemsExt items = new ItemsExt();

        public DataValueInfoItems()
            : base(EnumDataValueType.Itms)
        { }
        public DataValueInfoItems(string name)
            : base(EnumDataValueType.Itms, name)
        { }
        /// <summary>
        /// The list is copied to an array and added in its order, and Compare later relies on that
        /// order when pairing children by index.
        /// </summary>
        public DataValueInfoItems(string name, List<DataValueExtBase> items)
            : base(EnumDataValueType.Itms, name)
        {
            this.items.AddRange(items.ToArray());
        }
        public DataValueInfoItems(string name, DataValueExtBase[] items)
            : base(EnumDataValueType.Itms, name)
        {
            this.items.AddRange(items);
        }
        [XmlIgnore]
        public ItemsExt Items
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
