namespace FrameworkClasses.Config.User
{
using System.Windows;
using System.Xml.Serialization;
using XUtils.Setup;

	/// <summary>
	/// The per-user app setup: the main window position, and whether the primary monitor is used,
	/// which defaults to true.
	/// </summary>
	[XmlRoot("UserSetupApp")]
	public class UserSetupApp
	{
		[XmlElement("WindowPosition")]
		public SetupDialogPosition					WindowPosition = new SetupDialogPosition();
		[XmlElement("MonitorPrimary")]
		public bool									MonitorPrimary = true;
	}
}
