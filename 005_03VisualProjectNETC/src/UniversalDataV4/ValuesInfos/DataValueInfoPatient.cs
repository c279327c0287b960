/*
 * Patient node of the info tree: holds DataValueInfoVisit children and is tagged HigPat, with
 * constructors that only pass that tag, an optional name and optional children to the generic
 * base.
 */
using System.Collections.Generic;
using static UniversalDataV4.Constants.ConstantTypes;
using System.Xml.Serialization;

namespace UniversalDataV4.ValuesInfos
{
    [XmlRoot("DVInfPat")]
    public class DataValueInfoPatient:DataValueInfoHigh2Base<DataValueInfoVisit>
    {
        public DataValueInfoPatient()
            : base(EnumDataValueType.HigPat)
        { }
        public DataValueInfoPatient(string name)
            : base(EnumDataValueType.HigPat,name)
        { }
        public DataValueInfoPatient(string name, List<DataValueInfoVisit> items)
            : base(EnumDataValueType.HigPat, name, items)
        { }
         public DataValueInfoPatient(string name, DataValueInfoVisit[] items)
            : base(EnumDataValueType.HigPat, name,items)
        { }
    }
}
