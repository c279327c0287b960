/*
 * Root node whose value is a new root info value; it is never written when it is created.
 */
using UniversalDataV4.ValuesInfos;

namespace UniversalXmlV4.Node
{
    public class DataNodeXmlRoot : DataNodeXml
    {
        public DataNodeXmlRoot(string dirNameIn) : base(dirNameIn, new DataValueInfoRoot(), false) { }
    }
}
