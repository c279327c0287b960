/*
 * Keeps three process-wide setup wrappers, for user info, monitor and app settings. Each is stored
 * under its own file name in the same AppData location type. SetupPath points all three at one
 * folder. SetupLoad then calls LoadOrCreate on each without forcing creation, so a custom path has
 * to be set before SetupLoad runs.
 */
using UniversalDataV4.PersonalInfo;
using XUtils.DirsAndFiles;
using FrameworkClasses.Config;
using FrameworkClasses.Config.User;

namespace FrameworkClasses.Common
{
    public class FrameworkStatic
    {
        public static XUtils.Setup.SetupWrapper<SupVisionInfo> SetupInfo = new XUtils.Setup.SetupWrapper<SupVisionInfo>(isExeVersion: true)
        {
            FileName = @"UserSetupInfo",
            LocationType = SpecialDirs.EnumLocationType.SecretFolderAppData,
        };

        public static XUtils.Setup.SetupWrapper<SetupMonitor> SetupMonitor = new XUtils.Setup.SetupWrapper<SetupMonitor>(isExeVersion: true)
        {
            FileName = @"UserSetupMonitor",
            LocationType = SpecialDirs.EnumLocationType.SecretFolderAppData,
        };

        public static XUtils.Setup.SetupWrapper<UserSetupApp> SetupApp = new XUtils.Setup.SetupWrapper<UserSetupApp>(isExeVersion: true)
        {
            FileName = @"UserSetupApp",
            LocationType = SpecialDirs.EnumLocationType.SecretFolderAppData,
        };

        public static void SetupPath(string path)
        {
            // The chained assignment gives all three wrappers the same folder, so their files
            // always sit side by side.
            SetupInfo.InPath = SetupMonitor.InPath = SetupApp.InPath = path;
        }

        public static void SetupLoad()
        {
            SetupInfo.LoadOrCreate(forceToCreate: false);
            SetupMonitor.LoadOrCreate(forceToCreate: false);
            SetupApp.LoadOrCreate(forceToCreate: false);
        }
    }
}
