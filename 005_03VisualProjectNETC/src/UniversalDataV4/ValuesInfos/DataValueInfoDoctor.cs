/*
 * Doctor node of the info tree: holds DataValueInfoPatient children and is tagged HogDoc, each
 * constructor passing that tag, an optional name and optional children to the generic base.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Xml.Serialization;

namespace UniversalDataV4.ValuesInfos
{
    [XmlRoot("DVInfDoc")]
    public class DataValueInfoDoctor:DataValueInfoHigh2Base<DataValueInfoPatient>
    {
        public DataValueInfoDoctor()
            : base(EnumDataValueType.HogDoc)
        { }
        public DataValueInfoDoctor(string name)
            : base(EnumDataValueType.HogDoc,name)
        { }
        public DataValueInfoDoctor(string name, List<DataValueInfoPatient> items)
            : base(EnumDataValueType.HogDoc, name, items)
        { }
        public DataValueInfoDoctor(string name, DataValueInfoPatient[] items)
            : base(EnumDataValueType.HogDoc,name,items)
        { }
    }
}
