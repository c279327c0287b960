/*
 * Visit node of the info tree: holds DataValueInfoMeasure children and is tagged HigVis, with
 * constructors that only pass that tag, an optional name and optional children to the generic
 * base.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Xml.Serialization;

namespace UniversalDataV4.ValuesInfos
{
    [XmlRoot("DVInfVis")]
    public class DataValueInfoVisit:DataValueInfoHigh2Base<DataValueInfoMeasure>
    {
        public DataValueInfoVisit()
            : base(EnumDataValueType.HigVis)
        { }
        public DataValueInfoVisit(string name)
            : base(EnumDataValueType.HigVis,name)
        { }
        public DataValueInfoVisit(string name, List<DataValueInfoMeasure> items)
            : base(EnumDataValueType.HigVis, name, items)
        { }
        public DataValueInfoVisit(string name, DataValueInfoMeasure[] items)
            : base(EnumDataValueType.HigVis, name,items)
        { }
    }
}
