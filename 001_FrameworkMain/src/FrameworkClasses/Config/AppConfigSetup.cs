/*
 * Tells where the framework setup and the user setup are stored. Each defaults to the Data
 * location, which stays in effect when its XML element is missing.
 */
namespace FrameworkClasses.Config
{
using System.Xml.Serialization;
using XUtils.DirsAndFiles;
using static XUtils.DirsAndFiles.SpecialDirs;

	public class AppConfigSetup
	{
		[XmlElement("SetupLocationFramework")]
		public EnumLocationType                     setupLocationFramework = EnumLocationType.Data;
		[XmlElement("SetupLocationUser")]
		public EnumLocationType                     setupLocationUser = EnumLocationType.Data;
	}
}
