/*
 * Maps a location choice to a folder path. User and machine data folders come from
 * Environment.GetFolderPath, three of them with a subfolder named after the running application,
 * and Data gives the application's base directory. Paths are only built here, never created.
 */
using System;
using System.IO;
using System.Reflection;

namespace XUtils.DirsAndFiles
{
    public static class SpecialDirs
    {
        public enum EnumLocationType
        {
            Data,                   // folder of the application
            AppData,                // user's AppData (Roaming)
            AppDataRoamingThisApp,  // user's AppData (Roaming) \ application
            SecretFolderAppData,    // user's AppData (Local) \ application
            GeneralSetupDir,        // all users' ProgramData \ application
        }

        // name of the running application (its exe without extension)
        static string AppName
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                // The entry assembly can be null when unmanaged code started the process; the app
                // domain's friendly name without its extension is used then.
                return entry != null ? entry.GetName().Name : Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName);
            }
        }

        public static string GetDirectory(EnumLocationType locationType)
        {
            switch (locationType)
            {
                case EnumLocationType.AppData:
                    return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                case EnumLocationType.AppDataRoamingThisApp:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppName);
                case EnumLocationType.SecretFolderAppData:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppName);
                case EnumLocationType.GeneralSetupDir:
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), AppName);
                // Data and any value not listed fall through to here and give the application's
                // base directory.
                default:
                    return AppDomain.CurrentDomain.BaseDirectory;
            }
        }
    }
}
