/*
 * Holds the glasses settings serialized to XML, each member under its own element name, together
 * with the glasses-type and background-type enums.
 */
using System.Xml.Serialization;
using XUtils.Others;
using XUtils.Setup;

namespace FrameworkUtils.ColorGlasses
{
    public class GlassesSetup
    {

        /// <summary>
        /// Enum fields that are never set start at their first values, None and Black.
        /// </summary>
        [XmlElement("GlassesType")]
        public EnumGlassesType glassesType;

        [XmlElement("ColorBackType")]
        public EnumColorBackType ColorBackType;

        [XmlElement("ColorBack")]
        public SetupColor ColorBack { get; set; } = new SetupColor() { Color = System.Windows.Media.Colors.Black };

        [XmlElement("ColorRight")]
        public SetupColor ColorRight { get; set; } = new SetupColor() { Color = System.Windows.Media.Colors.Lime };

        [XmlElement("ColorLeft")]
        public SetupColor ColorLeft { get; set; } = new SetupColor() { Color = System.Windows.Media.Colors.Red };

        [XmlElement("SetByRGB")]
        public bool SetByRGB;
        public enum EnumGlassesType
        {
            None,
            LeftRedAndRightGreen,
            LeftRedAndRightBlue,
            LeftWhiteAndRightWhite
        }
        public enum EnumColorBackType
        {
            Black,
            White
        }
    }
}
