/*
 * Measure node of the info tree: holds DataValueInfoDevice children and is tagged HigMes, with
 * constructors that only pass that tag, an optional name and optional children to the generic
 * base.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Xml.Serialization;

namespace UniversalDataV4.ValuesInfos
{
    [XmlRoot("DVInfMes")]
    public class DataValueInfoMeasure:DataValueInfoHigh2Base<DataValueInfoDevice>
    {
        public DataValueInfoMeasure()
            : base(EnumDataValueType.HigMes)
        { }
        public DataValueInfoMeasure(string name)
            : base(EnumDataValueType.HigMes,name)
        { }
        public DataValueInfoMeasure(string name, List<DataValueInfoDevice> items)
            : base(EnumDataValueType.HigMes, name, items)
        { }
        public DataValueInfoMeasure(string name, DataValueInfoDevice[] items)
            : base(EnumDataValueType.HigMes, name,items)
        { }
    }
}
