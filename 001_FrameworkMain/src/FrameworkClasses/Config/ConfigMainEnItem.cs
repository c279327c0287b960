namespace FrameworkClasses.Config
{
using System.Xml.Serialization;
using FrameworkClasses.Common;

	/// <summary>
	/// An enabled-item entry: an item ident, its required user type and an extra string.
	/// </summary>
	public class ConfigMainEnItem
	{
		[XmlAttribute("Ident")]
		public string									Ident = string.Empty;
		/// <summary>
		/// XmlSerializer writes combined flag values as names separated by spaces, for example
		/// "User ExtraGroup1".
		/// </summary>
		[XmlAttribute("User")]
		public FrameworkConstsBase.EnumUserType			User = FrameworkConstsBase.EnumUserType.None;
		[XmlAttribute("Extra")]
		public string									Extra = string.Empty;
	}
}
