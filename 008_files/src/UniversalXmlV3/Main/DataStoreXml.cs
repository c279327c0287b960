using UniversalDataV3.DataStore;
using UniversalDataV3.Values;
using UniversalXmlV3.Main;

namespace UniversalXmlV3.Main
{
    public class DataStoreXml
    {
        private static MainXml mainXml = null;

        /// <summary>
        /// не статический метод , удобно создавать экземпл€ры
        /// </summary>
        /// <returns>ссылка на созданный объект</returns>
        public static IDataStoreXml GetInstance()
        {
            // The first call creates one MainXml and later calls return that same object, so all
            // callers share its counters, stop flag and progress handlers.
            if (mainXml == null)
            {
                mainXml = new MainXml();
            }

            return mainXml;
        }
    }
}
