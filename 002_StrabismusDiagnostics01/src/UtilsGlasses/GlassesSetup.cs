/*
 * Glasses settings stored as XML, with the attributes fixing the element names. The defaults (no
 * glasses, black background, back 0, lenses 100 percent) remain for any element missing from the
 * file.
 */
using System.Xml.Serialization;

namespace UtilsGlasses
{
	public class GlassesSetup
	{
		public enum EnumGlassesType
		{
			None = 0,
			LeftRedAndRightGreen = 1,
			LeftRedAndRightBlue = 2,
			LeftWhiteAndRightWhite = 3
		}

		public enum EnumCackColorType
		{
			Black = 0,
			White = 1
		}

		[XmlElement("GlassesType")]
		public EnumGlassesType glassesType = EnumGlassesType.None;
		[XmlElement("GlassesBackColorType")]
		public EnumCackColorType backColorType = EnumCackColorType.Black;
		[XmlElement("GlassesBackLevel")]
		public byte glassesBackLevel = 0;
		[XmlElement("GlassesRightLevel")]
		public byte glassesRightLevel = 100;
		[XmlElement("GlassesLeftLevel")]
		public byte glassesLeftLevel = 100;
	}
}
