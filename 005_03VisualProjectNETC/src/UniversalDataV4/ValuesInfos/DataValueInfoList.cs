/*
 * List node: an items node with the same child handling, whose type is replaced by InfLst after
 * the base constructors run.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UniversalDataV4.Values;
using static UniversalDataV4.Constants.ConstantTypes;

namespace UniversalDataV4.ValuesInfos
{
    [XmlRoot("DVInfLst")]
    public class DataValueInfoList:DataValueInfoItems
    {
        public DataValueInfoList()
        {
            // Plain assignment replaces whatever type value the base constructor chain stored,
            // including its ORed flags, with InfLst alone.
            dataValueType = EnumDataValueType.InfLst;
        }
        public DataValueInfoList(string name)
            : base(name)
        {
            dataValueType = EnumDataValueType.InfLst;
        }
        public DataValueInfoList(string name, List<DataValueExtBase> items)
            : base(name,items)
        {
            dataValueType = EnumDataValueType.InfLst;
        }
        public DataValueInfoList(string name, DataValueExtBase[] items)
            : base(name, items)
        {
            dataValueType = EnumDataValueType.InfLst;
        }
    }
}
