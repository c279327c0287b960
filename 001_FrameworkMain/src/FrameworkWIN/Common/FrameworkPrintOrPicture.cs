/*
 * Renders a WPF element to an image file picked in a save dialog, choosing the encoder from the
 * selected filter and remembering the chosen folder for the next save.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;

namespace FrameworkWIN.Common
{
    public class FrameworkPrintOrPicture
    {
        private static string lastDir = string.Empty;

        public static void ToPicture(FrameworkElement element, string fileName = null)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                fileName = "Obrazek";

            SaveFileDialog fileDialog = new SaveFileDialog();
            fileDialog.FileName = fileName;
            fileDialog.Filter = "Fromat 'Png' (.png - kompromis kvalita / velikost)|*.png|Fromat 'Jpg' (.jpg - minimální velikost)|*.jpg|Fromat 'Bmp' (.bmp - kvalitní ale velký)|*.bmp";
			fileDialog.AddExtension = true;
			fileDialog.InitialDirectory = lastDir;
			
			fileDialog.FilterIndex = 0;

			if (fileDialog.ShowDialog () == false)
				return;

			lastDir = Path.GetDirectoryName(fileDialog.FileName);

			BitmapEncoder encoder = null;
			// FilterIndex counts from one in filter order: 2 is Jpg, 3 is Bmp, and any other
			// value, including 1, falls through to Png.
			switch (fileDialog.FilterIndex)
			{
				case 2: encoder = new JpegBitmapEncoder();break;
				case 3: encoder = new BmpBitmapEncoder();break;
				default: encoder = new PngBitmapEncoder();break;
			}
			
			// The bitmap uses the element's current layout size cut to whole pixels at 96 dpi, so
			// 200.7 by 100.2 becomes 200 by 100.
			RenderTargetBitmap bmp = new RenderTargetBitmap((int)element.ActualWidth, (int)element.ActualHeight, 96, 96, PixelFormats.Default);
			bmp.Render (element);
			encoder.Frames.Add(BitmapFrame.Create(bmp));

			// FileMode.Create overwrites any existing file.
			using (FileStream stream = File.Open(fileDialog.FileName, FileMode.Create))
			{
				encoder.Save(stream);
			}
        }
    }
}
