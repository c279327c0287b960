/*
 * A root node: it creates the directory if missing, holds a new DataValueInfoRoot and writes
 * nothing when constructed.
 */
namespace UniversalXmlV3.Node
{
    public class DataNodeXmlRoot: DataNodeXml
    {
        #region >> Constructors
        public DataNodeXmlRoot(string dirNameIn)
            : base(dirNameIn, new UniversalDataV3.ValuesInfos.DataValueInfoRoot(), false)
        {
        } 
        #endregion
    }
}
