/*
 * Device node of the info tree whose children are DataValueInfoSet items, with a lookup that
 * reaches a list two levels down by set name and list name.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Xml.Serialization;

namespace UniversalDataV4.ValuesInfos
{
    [XmlRoot("DVInfDev")]
    public class DataValueInfoDevice:DataValueInfoHigh2Base<DataValueInfoSet>
    {
        public DataValueInfoDevice()
            : base(EnumDataValueType.HigDev)
        { }
        public DataValueInfoDevice(string name)
            : base(EnumDataValueType.HigDev,name)
        { }
        public DataValueInfoDevice(string name, List<DataValueInfoSet> items)
            : base(EnumDataValueType.HigDev, name,items)
        { }
         public DataValueInfoDevice(string name, DataValueInfoSet[] items)
            : base(EnumDataValueType.HigDev, name,items)
        { }

        /// <summary>
        /// Any exception from either lookup, including a null set being dereferenced, is swallowed
        /// and turned into a null result.
        /// </summary>
        public DataValueInfoList GetSetAndList(string setName, string listName)
        {
            try
            {
                return this.items[setName].Items[listName];
            }
            catch
            {
            }
            return null;
        }
    }
}
