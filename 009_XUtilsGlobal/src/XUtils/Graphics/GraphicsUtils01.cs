/*
 * Converts a System.Drawing color to a WPF color by copying alpha, red, green and blue.
 */
namespace XUtils.Graphics
{
    public static class GraphicsUtils01
    {
        public static System.Windows.Media.Color DrawingColorToMediaColor(System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
