/*
 * Holds the task's persisted settings: directories for saved tables and graphs, patient distance,
 * background colour, graph text sizes, line styles, and a file-name date/time format.
 * XmlSerializer creates the object with its parameterless constructor, so the initializers act as
 * defaults. Any element found in the XML then overwrites the matching default.
 */
using FrameworkClasses.TaskBase;
using System;
using System.Windows.Media;
using XUtils.Enums;
using XUtils.Setup;

namespace Module.Tasks.TaskOsliciZebry
{
    public class TaskOsliciZebrySetup : TaskSetupBase
    {
        /// <summary>
        /// The XmlElement names set the tags in the settings file. Changing one means values
        /// already saved under the old tag are no longer read back, and the default is used
        /// instead.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SaveLastDirTable")]
        public string SaveLastDirTable { get; set; }

        [System.Xml.Serialization.XmlElement("SaveLastDirGraph")]
        public string SaveLastDirGraph { get; set; }

        [System.Xml.Serialization.XmlElement("PatientDist")]
        public Int32 PatientDist { get; set; } = 300;

        [System.Xml.Serialization.XmlElement("BackgroundColor")]
        public SetupColor BackgroundColor { get; set; } = new SetupColor() { Color = Color.FromRgb(220, 220, 220) };

        [System.Xml.Serialization.XmlElement("GraphTitleTextSize")]
        public int GraphTitleTextSize { get; set; } = 20;

        [System.Xml.Serialization.XmlElement("GraphAxisTextSize")]
        public int GraphAxisTextSize { get; set; } = 15;

        /// <summary>
        /// OP, OL and OPL each have their own graph line colour and width. The defaults are red,
        /// green and blue respectively, each 3 wide.
        /// </summary>
        [System.Xml.Serialization.XmlElement("GraphLineColorOP")]
        public SetupColor GraphLineColorOP { get; set; } = new SetupColor() { Color = Color.FromRgb(255, 0, 0) };

        [System.Xml.Serialization.XmlElement("GraphLineWidthOP")]
        public int GraphLineWidthOP { get; set; } = 3;

        [System.Xml.Serialization.XmlElement("GraphLineColorOL")]
        public SetupColor GraphLineColorOL { get; set; } = new SetupColor() { Color = Color.FromRgb(0, 255, 0) };

        [System.Xml.Serialization.XmlElement("GraphLineWidthOL")]
        public int GraphLineWidthOL { get; set; } = 3;

        [System.Xml.Serialization.XmlElement("GraphLineColorOPL")]
        public SetupColor GraphLineColorOPL { get; set; } = new SetupColor() { Color = Color.FromRgb(0, 0, 255) };

        [System.Xml.Serialization.XmlElement("GraphLineWidthOPL")]
        public int GraphLineWidthOPL { get; set; } = 3;

        /// <summary>
        /// This element is named DateTimeFormatToFileName, not after the property, so the property
        /// can be renamed without affecting saved files.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DateTimeFormatToFileName")]
        public EnumGlobal.EnumDateTimeFormatToFileName DateTimeFormat { get; set; } = 
        EnumGlobal.EnumDateTimeFormatToFileName.Format01
        | EnumGlobal.EnumDateTimeFormatToFileName.Format02
        | EnumGlobal.EnumDateTimeFormatToFileName.Format03
        | EnumGlobal.EnumDateTimeFormatToFileName.Format04
        | EnumGlobal.EnumDateTimeFormatToFileName.Format05
        | EnumGlobal.EnumDateTimeFormatToFileName.Format06;

    }
}
