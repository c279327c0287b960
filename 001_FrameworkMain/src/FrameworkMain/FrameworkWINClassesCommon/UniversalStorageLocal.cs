using UniversalDataV3.ProfileInterface;
using UniversalDataV3.Node;
using UniversalStorageV3;

namespace FrameworkWIN.Common
{
    public class UniversalStorageLocal
    {
        public static UniversalStorageV3.Main.StorageMain Storage = null;

        public static void Init(string setupPath)
        {
            Storage = new UniversalStorageV3.Main.StorageMain();
            Storage.MinLevel = DataNodeBase.EnumType.Pro;
            Storage.TotalPath = setupPath;
            Storage.ProfileName = "Default";
            Storage.Open();
        }
    }
}
