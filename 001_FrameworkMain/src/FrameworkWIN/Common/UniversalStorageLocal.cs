/*
 * Creates, configures and opens one shared storage from a setup path; Storage stays null until
 * Init runs, and each call replaces it.
 */
using UniversalDataV4.Node;

namespace FrameworkWIN.Common
{
    public class UniversalStorageLocal
    {
        public static UniversalStorageV4.Main.StorageMain Storage = null;

        public static void Init(string setupPath)
        {
            Storage = new UniversalStorageV4.Main.StorageMain();
            Storage.MinLevel = DataNodeBase.EnumType.Device;
            Storage.PathSetup = setupPath;
            Storage.Open();
        }
    }
}
