namespace FrameworkClasses.Config
{
using System.Xml.Serialization;
using XUtils.Classes;
using XUtils;
using XUtils.Setup;

	/// <summary>
	/// Describes one monitor setup: a type name, its parameters and an integer patient distance.
	/// </summary>
	public class SetupMonitor
	{
		/// <summary>
		/// "---" is the value when MonitorType is absent, and 50 is the default distance.
		/// </summary>
		[XmlElement("MonitorType")]
		public string								monitorType = "---";
		[XmlElement("MonitorParams")]
		public MonitorParams						monitorParams = new MonitorParams();
		[XmlElement("PatientDistance")]
		public int									patientDistance = 50;
	}
}
