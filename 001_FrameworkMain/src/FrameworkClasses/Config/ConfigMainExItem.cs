namespace FrameworkClasses.Config
{
using System.Xml.Serialization;

	/// <summary>
	/// Describes an extra item placed in a named section and group, with a text. Its section and
	/// group positions can each be set to First or Last.
	/// </summary>
	public class ConfigMainExItem
	{
		public enum EnumPos
		{
			None                        = 0,
			First                   	= 1,
			Last                 		= 2,
		}
		[XmlAttribute("PosSct")]
		public EnumPos								posSection = EnumPos.None;
		[XmlAttribute("PosGrp")]
		public EnumPos								posGroup = EnumPos.None;
		[XmlAttribute("Section")]
		public string								section = string.Empty;
		[XmlAttribute("Group")]
		public string								group = string.Empty;
		[XmlAttribute("Text")]
		public string								text = string.Empty;
	}
}
