namespace FrameworkClasses.Config.User
{
using System.Xml.Serialization;
using System.Collections.Generic;
using XUtils.DirsAndFiles;
using XUtils;
using XUtils.Setup;

	/// <summary>
	/// Lists monitor types with their parameter files under a Monitors element. The list starts
	/// null, so it stays null if the element is missing.
	/// </summary>
	public class MonitorsTypesAndFiles
	{
		[XmlArray("Monitors")]
		[XmlArrayItem("MonitorsType", typeof(MonitorsType))]
		public List<MonitorsType>					monitorsFiles = null;
	}
}
