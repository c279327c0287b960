/*
 * Loads the Data folder copied beside the test binaries and checks that the shipped configuration
 * refers only to files that exist. AppConfig.xml names the main config, which in turn names the
 * texts files and the module items file. Each texts file is looked up with the first listed
 * language as a suffix. The monitor type list must point at monitor files with usable sizes.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FrameworkClasses.Config;
using FrameworkClasses.Config.User;
using XUtils.Xml;
using Xunit;

namespace Tests.StrabismusDiagnostics01
{
    public class DataFilesTests
    {
        /// <summary>
        /// All paths are resolved from the test's base directory, so the Data files must be copied
        /// to the output folder.
        /// </summary>
        private static readonly string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");

        [Fact]
        public void ShippedConfigNamesFilesThatAreThere()
        {
            AppConfigMain appConfig = XmlSerialization.XmlFileToClass<AppConfigMain>(Path.Combine(data, "AppConfig.xml"));
            ConfigMain config = XmlSerialization.XmlFileToClass<ConfigMain>(Path.Combine(data, appConfig.appConfigName));
            // Only the first entry of the "|"-separated list is used; a value such as "A | B"
            // gives the suffix "_A.txt".
            string language = "_" + appConfig.appLanguages.Split('|')[0].Trim() + ".txt";

            // The test resolves every path against this same data folder, so the config must name
            // it as "Data".
            Assert.Equal("Data", appConfig.appFilesDataPath);
            // the configuration dialog's message to the server is stored, not dropped
            Assert.True((config.settingsServer & global::FrameworkClasses.Common.FrameworkConstants.EnumCommunWithServer.TechMsgUser) != 0);
            Assert.True(File.Exists(Path.Combine(data, config.frameworkTextsFile + language)));
            Assert.True(File.Exists(Path.Combine(data, config.moduleTextsFile + language)));

            // Descendants finds Task elements at any depth, so grouping elements in the file don't
            // change the count of four.
            XElement[] tasks = XDocument.Load(Path.Combine(data, config.moduleItems)).Descendants("Task").ToArray();
            Assert.Equal(4, tasks.Length);
            // A Task without a Texts attribute gives null here, and Path.Combine throws on null,
            // so the test fails rather than passing silently.
            Assert.All(tasks, task => Assert.True(File.Exists(Path.Combine(data, (string)task.Attribute("Texts") + language))));
        }

        [Fact]
        public void ShippedMonitorTypesPointAtTheirMonitors()
        {
            // The types file lists the monitor files by name without extension; each one is loaded
            // with ".xml" added.
            MonitorsTypesAndFiles types = XmlSerialization.XmlFileToClass<MonitorsTypesAndFiles>(Path.Combine(data, "10MonitorConfig", "MonitorsTypes.xml"));

            Assert.NotEmpty(types.monitorsFiles);
            foreach (MonitorsType type in types.monitorsFiles)
            {
                MonitorsParams monitors = XmlSerialization.XmlFileToClass<MonitorsParams>(Path.Combine(data, "10MonitorConfig", type.monitorsFile + ".xml"));
                Assert.NotEmpty(monitors.Monitors);
                // Both the resolution width and the physical width must be positive, because a
                // zero in either would make a size conversion useless.
                Assert.All(monitors.Monitors, monitor => Assert.True(monitor.resWidth > 0 && monitor.sizeWidth > 0));
            }
        }
    }
}
