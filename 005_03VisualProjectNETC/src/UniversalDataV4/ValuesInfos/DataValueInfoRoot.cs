/*
 * Top node of the info tree, constructed with the name Root and tagged Root, holding
 * DataValueInfoItems children.
 */
using static UniversalDataV4.Constants.ConstantTypes;

namespace UniversalDataV4.ValuesInfos
{
    [System.Xml.Serialization.XmlRoot("DVInfRoot")]
    public class DataValueInfoRoot:DataValueInfoHigh2Base<DataValueInfoItems>
    {
        public DataValueInfoRoot()
            : base(EnumDataValueType.Root, "Root")
        {
        }
    }
}
