using UniversalDataV4.DataStore;

namespace UniversalXmlV4.Main
{
    /// <summary>
    /// Data store interface - the members of the data store base (used by the data nodes)
    /// </summary>
    public partial interface IDataStoreXml : IDataStoreBase
    {
    }
}
