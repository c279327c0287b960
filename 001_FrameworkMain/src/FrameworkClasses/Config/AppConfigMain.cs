namespace FrameworkClasses.Config
{
using System.Xml.Serialization;

	/// <summary>
	/// Holds application paths, the language list and config and setup file names, each read from
	/// an element with the same name.
	/// </summary>
	public class AppConfigMain
	{
		[XmlElement("AppFilesDataPath")]
		public string								appFilesDataPath = string.Empty;
		[XmlElement("AppFilesSetupPath")]
		public string								appFilesSetupPath = string.Empty;
		[XmlElement("AppLanguages")]
		public string								appLanguages = string.Empty;
		[XmlElement("AppConfigName")]
		public string								appConfigName = string.Empty;
		[XmlElement("AppSetupName")]
		public string								appSetupName = string.Empty;
		/// <summary>
		/// This field is skipped by XmlSerializer, so it is neither loaded nor saved and must be
		/// set at run time.
		/// </summary>
		[XmlIgnore]
		public string								appLanguageActual = string.Empty;
	}
}
