namespace FrameworkClasses.Config.User
{
using System.Xml.Serialization;
using System.Collections.Generic;
using XUtils.DirsAndFiles;
using XUtils;
using XUtils.Setup;

	/// <summary>
	/// Wraps a list of MonitorParams entries under a Monitors element. The list starts empty, never
	/// null.
	/// </summary>
	public class MonitorsParams
	{
		[XmlArray("Monitors")]
		[XmlArrayItem("MonitorParams", typeof(MonitorParams))]
		public List<MonitorParams>					Monitors = new List<MonitorParams>();
	}
}
