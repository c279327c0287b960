/*
 * Finds the largest whole-pixel sans-serif font whose measured sample fits the box, growing the
 * size one pixel at a time on a 1x1 bitmap's Graphics.
 */
using System.Drawing;

namespace EvtaDor.AppWPF
{
  public static class Text01
  {
    /// <summary>
    /// The biggest font (size in pixels) in which the sample fits into width x height
    /// </summary>
    public static Font FindFont(string sample, int width, int height)
    {
      Font font = new Font(FontFamily.GenericSansSerif, 1f, GraphicsUnit.Pixel);
      if (width <= 0 || height <= 0)
        return font;

      using (Bitmap bitmap = new Bitmap(1, 1))
      using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
      {
        for (float size = 2f; size < 1000f; size++)
        {
          Font next = new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel);
          SizeF measured = g.MeasureString(sample, next);
          // The first overflowing size ends the search and the previous font is kept, so a box too
          // small even for 2 px gets the 1 px font.
          if (measured.Width > width || measured.Height > height)
          {
            next.Dispose();
            break;
          }
          font.Dispose();
          font = next;
        }
      }
      return font;
    }
  }
}
