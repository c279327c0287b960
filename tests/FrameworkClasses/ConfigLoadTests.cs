using System;
using System.IO;
using System.Threading.Tasks;
using FrameworkClasses.Common;
using FrameworkClasses.Config;
using XUtils.Xml;
using Xunit;

namespace Tests.FrameworkClasses
{
    /// <summary>
    /// The steps of FrameworkCommon.ConfigLoad on the program's Data folder (FrameworkCommon itself names WPF types).
    /// </summary>
    public class ConfigLoadTests
    {
        [Fact]
        public async Task ProgramDataFilesLoadFromTheLocalDataFolder()
        {
            AppConfigMain appConfig = XmlSerialization.XmlFileToClass<AppConfigMain>(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "AppConfig.xml"));
            FileStorageLocal appDataFiles = new FileStorageLocal(appConfig.appFilesDataPath);

            ConfigMain config = await appDataFiles.LoadFileAsXmlClass<ConfigMain>(string.Empty, appConfig.appConfigName);
            // The texts file takes the first entry of appLanguages: "cs|en" reads
            // <frameworkTextsFile>_cs.txt.
            string texts = await appDataFiles.LoadFileAsText(Path.GetDirectoryName(config.frameworkTextsFile),
                Path.GetFileName(config.frameworkTextsFile) + "_" + appConfig.appLanguages.Split('|')[0].Trim() + ".txt");

            Assert.Equal("StrabismusDiagnostics01", config.appName);
            Assert.Contains("[FW]", texts);
            // the tasks open their pictures and sounds by the full local path
            Assert.True(File.Exists(Path.GetFullPath(appDataFiles.GetTotalStringPathAndFileName(Path.Combine("Oslici-Zebry", "Images"), "01ImageNone.png"))));
        }
    }
}
