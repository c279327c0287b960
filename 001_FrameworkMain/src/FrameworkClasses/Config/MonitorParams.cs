/*
 * Monitor description made of the firm text, the resolution in points and the physical size in
 * centimetres, serialized as XML attributes. The defaults describe a 1920 x 1080 screen of 53.1 x
 * 29.9 cm.
 */
namespace FrameworkClasses.Config
{
using System.Xml.Serialization;

	/// <summary>
	/// Parametry monitoru: rozliseni [body] a velikost [cm]
	/// </summary>
	public class MonitorParams
	{
		public MonitorParams()
		{
		}
		/// <summary>
		/// Copies all six fields, including the stored flag that XML does not carry.
		/// </summary>
		public MonitorParams(MonitorParams monitorParams)
		{
			firm = monitorParams.firm;
			resWidth = monitorParams.resWidth;
			resHeight = monitorParams.resHeight;
			sizeWidth = monitorParams.sizeWidth;
			sizeHeight = monitorParams.sizeHeight;
			stored = monitorParams.stored;
		}
		public override string ToString()
		{
			return(firm);
		}
		[XmlAttribute("Firm")]
		public string								firm = string.Empty;
		[XmlAttribute("ResWidth")]
		public ushort								resWidth = 1920;
		[XmlAttribute("ResHeight")]
		public ushort								resHeight = 1080;
		[XmlAttribute("SizeWidth")]
		public float								sizeWidth = 53.1f;
		[XmlAttribute("SizeHeight")]
		public float								sizeHeight = 29.9f;
		/// <summary>
		/// stored is never written to or read from XML, so a deserialized object always has it
		/// false.
		/// </summary>
		[XmlIgnore]
		public bool									stored = false;
	}
}
