/*
 * Settings for the Rozbor task, read and written with XmlSerializer, with each property stored
 * under an element of the same name. The initializers are the defaults, and they stay in place
 * when an element is absent from the XML.
 */
using System.Xml.Serialization;
using XUtils.Enums;

namespace Module.Tasks.TaskRozbor
{
    /// <summary>
    /// Kompletní kolekce pro setup aktuální úlohy.
    /// </summary>
    public class TaskRozborSetup : FrameworkClasses.TaskBase.TaskSetupBase
    {
        /// <summary>
        /// Not serialized, so it is always false after loading until code sets it.
        /// </summary>
        [XmlIgnore]
        public bool EditEnable { get; set; }

        [XmlElement("OrdinationName")]
        public string OrdinationName { get; set; } = string.Empty;

        [XmlElement("OrdinationAddress")]
        public string OrdinationAddress { get; set; } = string.Empty;

        [XmlElement("DoctorName")]
        public string DoctorName { get; set; } = string.Empty;

        /// <summary>
        /// The dialog's TouchTime setter reads this kind of value as seconds for the touch-hold
        /// limit.
        /// </summary>
        [XmlElement("TouchTime")]
        public double TouchTime { get; set; } = 0.5;

        [XmlElement("FormSize")]
        public int FormSize { get; set; } = 5;

        [XmlElement("ScrollSize")]
        public int ScrollSize { get; set; } = 20;

        [XmlElement("OptionsSize")]
        public double OptionsSize { get; set; } = 0.3;

        [XmlElement("ClipboardPicScale")]
        public double ClipboardPicScale { get; set; } = 1.0;

        [XmlElement("DateTimeFormatToFileName")]
        public EnumGlobal.EnumDateTimeFormatToFileName DateTimeFormatToFileName { get; set; } = EnumGlobal.EnumDateTimeFormatToFileName.yyyyMMddHHmmss;

        [XmlElement("SavePictureLastDir")]
        public string SavePictureLastDir { get; set; } = string.Empty;

        /// <summary>
        /// No initializer, so it defaults to 0 when absent.
        /// </summary>
        [XmlElement("PrintBorderSize")]
        public int PrintBorderSize { get; set; }
    }
}
