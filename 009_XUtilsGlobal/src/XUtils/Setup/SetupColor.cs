/*
 * Keeps a color that XML serialization reads and writes through the hex string, and builds one
 * frozen brush from it on demand; setting Color, directly or through the string, drops the cached
 * brush so the next Brush read rebuilds it.
 */
using System.Globalization;
using System.Windows.Media;
using System.Xml.Serialization;

namespace XUtils.Setup
{
    // Color of a setup, stored in XML as "#AARRGGBB"
    public class SetupColor
    {
        Color color = Colors.Black;
        SolidColorBrush brush = null;

        [XmlIgnore]
        public Color Color { get { return color; } set { color = value; brush = null; } }

        [XmlAttribute("Color")]
        public string ColorAsString
        {
            get { return "#" + color.A.ToString("X2") + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2"); }
            set
            {
                // Eight hex digits give the bytes A, R, G, B in that order, e.g. "#FF102030" gives
                // alpha 255 and R 16; six digits give alpha 0.
                uint argb = uint.Parse(value.TrimStart('#'), NumberStyles.HexNumber);
                Color = Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
            }
        }

        [XmlIgnore]
        public Brush Brush
        {
            get
            {
                if (brush == null) { brush = new SolidColorBrush(color); brush.Freeze(); }
                return brush;
            }
        }
    }
}
