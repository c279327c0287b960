/*
 * Set node holding DataValueInfoList children, with a helper that empties the contents of one
 * named list or of every list while keeping the lists themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using static UniversalDataV4.Constants.ConstantTypes;

namespace UniversalDataV4.ValuesInfos
{
    [XmlRoot("DVInfSet")]
    public class DataValueInfoSet:DataValueInfoHigh2Base<DataValueInfoList>
    {
        public DataValueInfoSet()
            : base(EnumDataValueType.HigSet)
        { }
        public DataValueInfoSet(string name)
            : base(EnumDataValueType.HigSet,name)
        { }
        public DataValueInfoSet(string name, List<DataValueInfoList> items)
            : base(EnumDataValueType.HigSet, name, items)
        { }
        public DataValueInfoSet(string name, DataValueInfoList[] items)
            : base(EnumDataValueType.HigSet, name,items)
        { }

        public void ClearItemsInDataLists(string name)
        {
            // A null or empty name clears every list; otherwise only the list returned by the
            // indexer on items is cleared.
            if(!string.IsNullOrEmpty(name))
            {
                this.items[name].Items.RemoveAll();
            }
            else
            {
                foreach(DataValueInfoList dv in items.All)
                {
                    dv.Items.RemoveAll();
                }
            }
        }
    }
}
