/*
 * Exercises SetupWrapper on a plain class with public fields. The first LoadOrCreate writes the
 * defaults to an xml file named FileName in FilePath. A new wrapper then loads the saved changes,
 * and an unreadable file is replaced by the defaults. A second test deserializes an xml string
 * straight into the class.
 */
using System;
using System.IO;
using XUtils.Enums;
using XUtils.Setup;
using XUtils.Xml;
using Xunit;

namespace Tests.XUtilsGlobal
{
    public class XUtilsSetupTests
    {
        public class Cfg
        {
            public string Name = "default";
            public EnumGlobal.EnumDateTimeFormatToFileName Format = EnumGlobal.EnumDateTimeFormatToFileName.yyyyMMddHHmmss;
        }

        [Fact]
        public void SettingsFileIsCreatedThenLoadedBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "s9a-" + Guid.NewGuid().ToString("N"), "Task");
            // Neither the Task folder nor its parent exists yet, and the check after LoadOrCreate
            // expects the file to be there.
            SetupWrapper<Cfg> setup = new SetupWrapper<Cfg>(false) { FilePath = dir, FileName = "SetupTaskBase" };
            setup.LoadOrCreate();
            Assert.True(File.Exists(Path.Combine(dir, "SetupTaskBase.xml")));

            setup.Items.Name = "changed";
            setup.Items.Format = EnumGlobal.EnumDateTimeFormatToFileName.DM;
            ((SetupWrapper)setup).Save(XmlSerialization.EnumParams.None);     // as the config dialog saves it

            SetupWrapper<Cfg> again = new SetupWrapper<Cfg>(false) { FilePath = dir, FileName = "SetupTaskBase" };
            again.LoadOrCreate();
            Assert.True(again.IsLoaded);
            Assert.Equal("changed", again.Items.Name);
            Assert.Equal(EnumGlobal.EnumDateTimeFormatToFileName.DM, again.Items.Format);

            File.WriteAllText(Path.Combine(dir, "SetupTaskBase.xml"), "not xml");    // unreadable file: the default is created and saved
            again.LoadOrCreate();
            Assert.Equal("default", again.Items.Name);
            Assert.Contains("<Name>default</Name>", File.ReadAllText(Path.Combine(dir, "SetupTaskBase.xml")));

            // Deletes the GUID-named parent of Task, so the whole temporary tree goes.
            Directory.Delete(Path.GetDirectoryName(dir), true);
        }

        [Fact]
        public void XmlStringToClass()
        {
            Cfg cfg = XmlSerialization.XmlStringToClass<Cfg>("<Cfg><Name>n1</Name><Format>Format02 Format03</Format></Cfg>");
            Assert.Equal("n1", cfg.Name);
            Assert.Equal(EnumGlobal.EnumDateTimeFormatToFileName.DM, cfg.Format);
        }
    }
}
