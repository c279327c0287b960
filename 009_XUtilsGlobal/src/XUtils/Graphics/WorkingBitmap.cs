/*
 * Wraps a Bgra32 WriteableBitmap for direct pixel writes: setting Working to true locks the back
 * buffer, SetPixel writes into it, and setting it back to false marks the whole bitmap dirty and
 * unlocks it so WPF redraws it.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace XUtils.Graphics
{
    // WriteableBitmap (Bgra32) drawn pixel by pixel: Working = true locks it, Working = false shows the changes
    public class WorkingBitmap
    {
        public WriteableBitmap WriteableBitmap { get; }
        public int Width { get; }
        public int Height { get; }

        bool working = false;

        public WorkingBitmap(int width, int height)
        {
            Width = width;
            Height = height;
            WriteableBitmap = new WriteableBitmap(width, height, 96, 96, PixelFormats.Bgra32, null);
        }

        public bool Working
        {
            get { return working; }
            set
            {
                // A repeated set with the same value does nothing, so Lock and Unlock stay paired.
                if (value == working) { return; }
                working = value;
                if (working)
                {
                    WriteableBitmap.Lock();
                }
                else
                {
                    WriteableBitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
                    WriteableBitmap.Unlock();
                }
            }
        }

        // argb = 0xAARRGGBB, only while Working
        public void SetPixel(int x, int y, int argb)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height) { return; }
            // Each pixel takes 4 bytes at y times the stride plus 4x; the int is written
            // little-endian, putting B, G, R, A in memory order, which matches Bgra32.
            Marshal.WriteInt32(WriteableBitmap.BackBuffer + y * WriteableBitmap.BackBufferStride + x * 4, argb);
        }
    }
}
