using System;
using System.Linq;
using System.Text;
using System.Windows;            // FrameworkElement
using System.Windows.Media;      // RenderTargetBitmap
using System.Windows.Media.Imaging; // PngBitmapEncoder
using Keys = System.Windows.Forms.Keys;      // Keys
using Microsoft.Win32;           // SaveFileDialog      references to PresentationFramework
using System.IO;                 // FileStream


namespace EvtaDor.Windows {
    public class Win32Utils01 {
        public enum KeyActionEnum { None, Down, Up, DownUp, UpDown } 

        public const int WM_KEYDOWN = 0x100;   // Key down.
        public const int WM_KEYUP   = 0x101;   // Key up.

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(int hWnd, uint Msg, int wParam, int lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "PostThreadMessage")]
        public static extern int PostThreadMessage(int threadId, uint Msg, int wParam, int lParam);

        /// <summary>
        /// PostMessage queues and returns at once, so the key reaches the window later in its own
        /// message loop. Down is posted before Up, which keeps the pair in order.
        /// </summary>
        public static void SendKeyToForm(int formHandle, Keys key) {
            if (key == Keys.None) return;
            PostMessage(formHandle, WM_KEYDOWN, (int)key, 0);               // Does not wait for return
            PostMessage(formHandle, WM_KEYUP  , (int)key, 0);
        }

        public static void SendKeyToForm(int formHandle, Keys key, KeyActionEnum keyAction)
        {
            if (key == Keys.None) return;
            // KeyActionEnum.None posts nothing.
            switch (keyAction) {
              case KeyActionEnum.Down  : PostMessage(formHandle, WM_KEYDOWN, (int)key, 0); break;
              case KeyActionEnum.Up    : PostMessage(formHandle, WM_KEYUP  , (int)key, 0); break;
              case KeyActionEnum.DownUp: PostMessage(formHandle, WM_KEYDOWN, (int)key, 0); PostMessage(formHandle, WM_KEYUP  , (int)key, 0); break;
              case KeyActionEnum.UpDown: PostMessage(formHandle, WM_KEYUP  , (int)key, 0); PostMessage(formHandle, WM_KEYDOWN, (int)key, 0); break;
            }
        }

    } // class

    public class PrintFileClipboard {
        /// <summary>
        /// The low byte (ToMask) is the destination; higher bits are the format.
        /// TargetFileAndClipboard puts the saved file on the clipboard, not the image.
        /// </summary>
        public enum EnumTarget : uint { ToFile = 1, ToClipboard = 2, ToMask = 0xFF, AsImage = 0x100, AsFilePng = 0x200, TargetClipboard = ToClipboard | AsImage, TargetFileAndClipboard = ToFile | ToClipboard }

        public static String LastDir { get; set; } = string.Empty;

        public static void ElementToImage(FrameworkElement element, EnumTarget param, double scale = 1.0, String fileName = null) {
            double w0, h0;
            w0 = element.ActualWidth ;                         // original size
            h0 = element.ActualHeight;

            SaveFileDialog sfd = null;
            if ((param & EnumTarget.ToFile) == EnumTarget.ToFile) {
                if (string.IsNullOrWhiteSpace(fileName)) fileName = "Obrazek";  // default name
                sfd = new SaveFileDialog();
                sfd.FileName = fileName;
                StringBuilder sb = new StringBuilder();
                // Here scale only sizes the labels of the next filter entries: with 1600x900 the
                // 800 entry shows 900*0.5 = 450 rows.
                sb.Append("Format 'Png' (velikost: ").Append((int)w0).Append("x").Append((int)h0).Append(" bodu, prima kopie obrazovky / zobrazeni)|*.png"); scale = 800 / w0; 
                sb.Append("|Format 'Png' (velikost: ").Append(   800).Append("x").Append((int)(h0 * scale)).Append(" bodu)|*.png"); scale = 640 / w0;
                sb.Append("|Format 'Png' (velikost: ").Append(   640).Append("x").Append((int)(h0 * scale)).Append(" bodu)|*.png"); scale = 320 / w0; 
                sb.Append("|Format 'Png' (velikost: ").Append(   320).Append("x").Append((int)(h0 * scale)).Append(" bodu)|*.png");
                sfd.Filter = sb.ToString();
                sfd.AddExtension = true;
                sfd.InitialDirectory = LastDir; 
                sfd.FilterIndex = 0;
                // A cancelled dialog returns before the element is touched.
                if (sfd.ShowDialog() == false) return;
                LastDir = Path.GetDirectoryName(sfd.FileName);
                // When saving to a file, the scale argument is replaced by the chosen filter:
                // entry 1 is 1:1 and entries 2-4 fit the width to 800, 640 or 320.
                scale = 1;
                switch (sfd.FilterIndex) {
                  case 2: scale = 800 / w0; break;
                  case 3: scale = 640 / w0; break;
                  case 4: scale = 320 / w0; break;
                }
            }

            // Transform and alignment are swapped for the render and put back at the end.
            // LayoutTransform, unlike RenderTransform, changes the laid-out size, so the bitmap
            // gets the scaled pixels.
            var transformOrg = element.LayoutTransform;    
            var halignmentOrg = element.HorizontalAlignment;
            var valignmentOrg = element.VerticalAlignment;
            element.LayoutTransform   = new ScaleTransform(scale, scale);
            element.HorizontalAlignment = HorizontalAlignment.Left; 
            element.VerticalAlignment   = VerticalAlignment.Top; 
            element.UpdateLayout();

            // At 96 DPI one pixel equals one device-independent unit: width 1600 at scale 0.5
            // gives 800 pixels.
            var bitmap = new RenderTargetBitmap((int)(w0 * scale), (int)(h0 * scale), 96, 96, PixelFormats.Default);
            bitmap.Render(element);
            // The image goes to the clipboard only when the destination bits are exactly
            // ToClipboard, so a file-and-clipboard target never does this.
            if ((param & EnumTarget.ToMask) == EnumTarget.ToClipboard && (param & EnumTarget.AsImage) == EnumTarget.AsImage) {
                Clipboard.SetImage(bitmap); 
            } 
            if ((param & EnumTarget.ToFile) == EnumTarget.ToFile) {

                BitmapEncoder bitmapEncoder = new PngBitmapEncoder(); 
                bitmapEncoder.Frames.Add(BitmapFrame.Create(bitmap));
                // FileMode.Create overwrites an existing file.
                using (FileStream fileStream = System.IO.File.Open(sfd.FileName, FileMode.Create)) {
                    bitmapEncoder.Save(fileStream);
                }

                if ((param & EnumTarget.ToClipboard) == EnumTarget.ToClipboard) {
                    XUtils.Others.Clipboard.StoreFile(sfd.FileName);
                }

            }

            element.LayoutTransform = transformOrg;
            element.HorizontalAlignment = halignmentOrg;
            element.VerticalAlignment = valignmentOrg;
            element.UpdateLayout();
        }


    }





} // namespace
