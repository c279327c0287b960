/*
 * Renders a WPF FrameworkElement into a 96 DPI bitmap. Depending on the flags, it saves the bitmap
 * as PNG to a file picked in a save dialog or puts it on the clipboard. The low byte of the flags
 * must equal ToFile or ToClipboard exactly. The AsImage and AsFilePng bits choose how the
 * clipboard receives it. LastDir is shared by all calls and reopens the dialog in the folder of
 * the previous save.
 */
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using Microsoft.Win32;
using System;
using System.Text;

namespace FrameworkClasses.Common.WIN
{
    public class FrameworkPrintOrPicture
    {
        /// <summary>
        /// Target values sit below 256 and are compared after masking with ToMask, so
        /// ToFile|ToClipboard masks to 3 and matches neither branch; AsImage and AsFilePng are
        /// format bits above that range.
        /// </summary>
        [Flags]
        public enum EnumTarget : uint { ToFile = 1, ToClipboard = 2, ToMask = 255, AsImage = 256, AsFilePng = 512 }
        public static string LastDir = string.Empty;
        public static void ElementToImage(EnumTarget param, FrameworkElement element, string fileName = null)
        {
            if ((param & EnumTarget.ToMask) == EnumTarget.ToFile)
            {
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    fileName = "Obrazek";
                }

                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = fileName;
                // The unscaled size is captured here because the render target is later sized as
                // these values times koef.
                int pomWidth = (int)element.ActualWidth;
                int pomHeight = (int)element.ActualHeight;
                
                StringBuilder fl = new StringBuilder();
                // The filter offers four PNG entries: native size, then widths 800, 640 and 320
                // with heights in proportion. E.g. a 1600x900 element gives koef 0.5 for 800 and
                // height 450.
                double koef = 1;
                fl.Append("Format 'Png' (velikost: ").Append((int)element.ActualWidth).Append("x").Append((int)element.ActualHeight).Append(" bodu, prima kopie obrazovky / zobrazeni)|*.png");
                koef = 800 / element.ActualWidth;
                fl.Append("|Format 'Png' (velikost: ").Append(800).Append("x").Append((int)(element.ActualHeight * koef)).Append(" bodu)|*.png");
                koef = 640 / element.ActualWidth;
                fl.Append("|Format 'Png' (velikost: ").Append(640).Append("x").Append((int)(element.ActualHeight * koef)).Append(" bodu)|*.png");
                koef = 320 / element.ActualWidth;
                fl.Append("|Format 'Png' (velikost: ").Append(320).Append("x").Append((int)(element.ActualHeight * koef)).Append(" bodu)|*.png");


                sfd.Filter = fl.ToString();

                sfd.AddExtension = true;
                sfd.InitialDirectory = LastDir;
                sfd.FilterIndex = 0;

                if(sfd.ShowDialog() == false)
                {
                    return;
                }

                LastDir = Path.GetDirectoryName(sfd.FileName);

                BitmapEncoder encoder = new PngBitmapEncoder();


                koef = 1;
                // After the dialog, FilterIndex counts from one: 1 keeps koef 1, and 2 to 4 match
                // the 800, 640 and 320 entries built above. Any other value keeps native size.
                switch (sfd.FilterIndex)
                {
                    case 1:
                        break;
                    case 2:
                        koef = 800 / element.ActualWidth;
                        break;
                    case 3:
                        koef = 640 / element.ActualWidth;
                        break;
                    case 4:
                        koef = 320 / element.ActualWidth;
                        break;
                    default:
                        break;
                }

                // The element is scaled through LayoutTransform and pinned top-left so the bitmap
                // holds the scaled content from its origin. The old transform and alignments are
                // kept for restoring after the save.
                Transform puv = element.LayoutTransform;
                element.LayoutTransform = new ScaleTransform(koef, koef);
                HorizontalAlignment puv2 = element.HorizontalAlignment;
                VerticalAlignment puv3 = element.VerticalAlignment;
                element.HorizontalAlignment = HorizontalAlignment.Left;
                element.VerticalAlignment = VerticalAlignment.Top;
                element.UpdateLayout();
                // E.g. 1600x900 with the 640 entry gives koef 0.4 and a 640x360 bitmap.
                RenderTargetBitmap source = new RenderTargetBitmap((int)(pomWidth * koef), (int)(pomHeight * koef), 96d, 96d, PixelFormats.Default);
                source.Render(element);

                encoder.Frames.Add(BitmapFrame.Create(source));

                using (FileStream fstream = File.Open(sfd.FileName, FileMode.Create))
                    encoder.Save(fstream);
                // Puts back the saved transform and alignments and re-runs layout so the element
                // returns to its on-screen size.
                element.LayoutTransform = puv;
                element.HorizontalAlignment = puv2;
                element.VerticalAlignment = puv3;
                element.UpdateLayout();

            }


            if ((param & EnumTarget.ToMask) == EnumTarget.ToClipboard)
            {
                // The clipboard path renders at the element's current size with no scaling.
                int pomWidth = (int)element.ActualWidth;
                int pomHeight = (int)element.ActualHeight;
                RenderTargetBitmap source = new RenderTargetBitmap(pomWidth, pomHeight, 96d, 96d, PixelFormats.Default);
                source.Render(element);
                // AsImage wins when both format bits are set; with neither bit, the bitmap is
                // rendered but nothing is placed on the clipboard.
                if ((param & EnumTarget.AsImage) == EnumTarget.AsImage)
                {
                    Clipboard.SetImage(source);
                }
                else
                    if ((param & EnumTarget.AsFilePng) == EnumTarget.AsFilePng)
                    {
                        BitmapEncoder encoder = new PngBitmapEncoder();
                        encoder.Frames.Add(BitmapFrame.Create(source));

                        if (string.IsNullOrWhiteSpace(fileName))
                        {
                            // Without a name the PNG goes to Obrazek.png in the temp folder;
                            // FileMode.Create overwrites any earlier file there.
                            fileName = Path.Combine(Path.GetTempPath(), "Obrazek.png");
                        }

                        using (FileStream fstream = File.Open(fileName, FileMode.Create))
                            encoder.Save(fstream);

                        XUtils.Others.Clipboard.StoreFile(fileName);
                    }
            }
        }
    }
}
