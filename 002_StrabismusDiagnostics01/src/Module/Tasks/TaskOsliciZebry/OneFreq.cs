/*
 * Renders a rectangular patch as vertical grayscale stripes whose brightness follows a sine wave
 * across the columns. Create must run first: it scales the corner coordinates, sizes the bitmap
 * and both images to match, and tags the image with this object. SetParams then writes one gray
 * value per column into the bitmap and shows it through image.Source.
 */
using Module.Tasks.TaskOsliciZebry;
using System;
using System.Windows;
using System.Windows.Controls;
using XUtils.Graphics;

namespace Module.Tasks.TaskOsliciZebry
{
    public class OneZebra
    {
        public int posX1;
        public int posY1;
        public int posX2;
        public int posY2;
        public WorkingBitmap wb;
        /// <summary>
        /// Holds valueMax - valueMin from the most recent SetParams call, and stays 0 until the
        /// first call.
        /// </summary>
        public double Range;//k dispozici hned za SetParams

        public Image image = new Image() { Width = 100, Height = 100 };
        public Image imageSelect = new Image() { Width = 100, Height = 100 };

        /// <summary>
        /// Zkonzumovat hodnotu v kalibrovanych pixelech.
        /// </summary>
        public void Create(double scale, int zebraOrigX1, int zebraOrigY1, int zebraOrigX2, int zebraOrigY2)
        {
            // Each coordinate is scaled and then truncated toward zero, and the bitmap size is the
            // difference: scale 0.5 with X from 10 to 211 gives 5 to 105, which is a width of 100.
            posX1 = (int)(scale * zebraOrigX1);
            posY1 = (int)(scale * zebraOrigY1);
            posX2 = (int)(scale * zebraOrigX2);
            posY2 = (int)(scale * zebraOrigY2);
            wb = new WorkingBitmap(posX2 - posX1, posY2 - posY1);
            image.Width = imageSelect.Width = wb.Width;
            image.Height = imageSelect.Height = wb.Height;
            image.Tag = this;
        }

        /// <summary>
        /// setPixel,
        /// </summary>
        /// <param name="freq">freq ve stupnich</param>
        public void SetParams(double freq, double valueMin, double valueMax)
        {
            Range = valueMax - valueMin;
            // The min and max are percentages of full white. For example, min 20 and max 80 give a
            // centre of 127.5 and a half-width of 76.5 after scaling by 255/100, so the column
            // gray runs from 51 to 204.
            double aStred = (valueMax + valueMin) / 2;
            double aSirka = (valueMax - valueMin) / 2;
            aStred = aStred * 255 / 100;
            aSirka = aSirka * 255 / 100;
            wb.Working = true;
            double s = 0;
            byte b = 0;
            for (int a = 0; a < wb.Width; a++)
            {
                // The sine argument advances 360/freq degrees per column, so one full
                // light-to-dark cycle spans freq columns; freq 20 repeats every 20 columns.
                s = Math.Sin(((double)a * 360 / freq) * Math.PI / 180);
                b = ((byte)(aStred + aSirka * s));                
                // Putting the same byte into red, green and blue with alpha 0xff makes each column
                // an opaque gray.
                DrawLineX(wb, a, (int)(0xff000000 | (uint)b << 16 | (uint)b << 8 | (uint)b));
            }
            wb.Working = false;
            image.Source = wb.WriteableBitmap;
        }

        private void DrawLineX(WorkingBitmap wb, int pos, int color)
        {
            for (int a = 0; a < wb.Height; a++)
            {
                wb.SetPixel(pos, a, color);
            }
        }
    }
}
