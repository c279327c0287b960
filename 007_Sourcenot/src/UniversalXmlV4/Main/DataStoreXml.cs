namespace UniversalXmlV4.Main
{
    /// <summary>
    /// Gets instance of data store used storing Xml files
    /// </summary>
    public class DataStoreXml
    {
        private static MainXml mainXml;

        /// <summary>
        /// Return object type interface IDataStoreXml
        /// Interface specification peculiar to this method
        /// </summary>
        public static IDataStoreXml GetInstance()
        {
            // Created on first call; every later call returns the same shared MainXml instance.
            return mainXml ?? (mainXml = new MainXml());
        }
    }
}
