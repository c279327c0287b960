/*
 * Caches one frozen brush per color in two dictionaries, one for solid and one for gradient
 * brushes, each guarded by a lock on itself, so repeated requests for a color return the same
 * instance from any thread; freezing lets a brush created on one thread be used on another.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace XUtils.Graphics
{
    // Frozen brushes, one per color (cached)
    public static class Brushes
    {
        static readonly Dictionary<Color, Brush> solidBrushes = new Dictionary<Color, Brush>();
        static readonly Dictionary<Color, Brush> gradientBrushes = new Dictionary<Color, Brush>();

        public static Brush GetSolidColorBrush(Color color)
        {
            lock (solidBrushes)
            {
                if (!solidBrushes.TryGetValue(color, out Brush brush))
                {
                    brush = new SolidColorBrush(color);
                    brush.Freeze();
                    solidBrushes[color] = brush;
                }
                return brush;
            }
        }

        // vertical gradient from the color (top) to its darker shade (bottom)
        public static Brush GetLinearGradientBrush(Color color)
        {
            lock (gradientBrushes)
            {
                if (!gradientBrushes.TryGetValue(color, out Brush brush))
                {
                    // Each of R, G and B is scaled to 85% and truncated, e.g. R 200 becomes 170;
                    // alpha is kept as it is.
                    Color dark = Color.FromArgb(color.A, (byte)(color.R * 0.85), (byte)(color.G * 0.85), (byte)(color.B * 0.85));
                    brush = new LinearGradientBrush(color, dark, new Point(0.5, 0), new Point(0.5, 1));
                    brush.Freeze();
                    gradientBrushes[color] = brush;
                }
                return brush;
            }
        }
    }
}
