using System.Xml.Serialization;

namespace UniversalStorageV4
{
    public class SetupGlobal
    {
        [XmlElement("XmlDatabaseDir")]
        public string xmlDatabaseDir = string.Empty;
        [XmlElement("XmlDefaultSubDir")]
        public bool xmlDefaultSubDir = false;

        /// <summary>
        /// Only Version4 opens the storage (StorageMain.Open).
        /// </summary>
        [XmlElement("Version")]
        public Constants.EnumStorageVersion version = Constants.EnumStorageVersion.Version4;

        /// <summary>
        /// Name of a System.Windows.Media.Colors member.
        /// </summary>
        [XmlElement("ColorForSelectName")]
        public string colorForSelectName = "LightBlue";
        [XmlElement("FontSize")]
        public double fontSize = 12;
    }
}
