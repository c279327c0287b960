namespace FrameworkClasses.Config.User
{
using System.Xml.Serialization;
using XUtils.Setup;

	/// <summary>
	/// Pairs a monitor type name with the file that holds its parameters. ToString returns the type
	/// name, so lists that show this object display that name.
	/// </summary>
	public class MonitorsType
	{
		public override string ToString()
		{
			return(monitorsType);
		}
		[XmlAttribute("MonitorsType")]
		public string								monitorsType = string.Empty;
		[XmlAttribute("MonitorsFile")]
		public string								monitorsFile = string.Empty;
		/// <summary>
		/// This field is not serialized and stays null until code assigns the parameters loaded
		/// from monitorsFile.
		/// </summary>
		[XmlIgnore]
		public MonitorsParams						monitorsParams = null;
	}
}
