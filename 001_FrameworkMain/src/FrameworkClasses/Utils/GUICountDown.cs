/*
 * Shows a large countdown of NumberOfSec seconds centred in a host panel and calls a callback once
 * it reaches zero. Start adds a Viewbox-wrapped text to the panel, sizes it and records the start
 * time. Count runs only when the caller calls it, e.g. from a timer, and sets the remaining
 * seconds from the elapsed time. At zero it beeps, runs the callback once, clears it and removes
 * the display, so later Count calls do nothing until Start runs again.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using XUtils.Delegates;

namespace FrameworkClasses.Utils
{
    public class GUICountDown
    {
        #region init
        public Panel Panel { get; set; }
        private DelegatesUniversal.DelegateUniversalVoidToVoid delAfterZero;

        /// <summary>
        /// Fraction of the panel's smaller side; e.g. a 500x300 panel gives a 240-pixel square.
        /// </summary>
        public double WidthHeight { get; set; } = 0.8f;
        public int NumberOfSec { get; set; } = 10; 
        public double Opacity { get; set; } = 0.7f;

        private DateTime dateTimeStart;
        private Viewbox viewBox = new Viewbox() { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        private TextBlock textBlock = new TextBlock() { FontWeight = FontWeights.Bold };


        #endregion

        #region metody

        public GUICountDown()
        {
            viewBox.Child = textBlock;
        }

        public void Start(DelegatesUniversal.DelegateUniversalVoidToVoid delAfterZeroIn)
        {
            delAfterZero = delAfterZeroIn;
            if (Panel != null)
            {
                if (!Panel.Children.Contains(viewBox))
                {
                    Panel.Children.Add(viewBox);
                }
                int size = (int)(Math.Min(Panel.ActualWidth, Panel.ActualHeight) * WidthHeight);
                viewBox.Width = viewBox.Height = size;

                // Canvas.SetLeft and SetTop only take effect when Panel is a Canvas; other panels
                // place the Viewbox by its own centre alignment.
                Canvas.SetLeft(viewBox, (Panel.ActualWidth / 2.0) - (viewBox.Width / 2));
                Canvas.SetTop(viewBox, (Panel.ActualHeight / 2.0) - (viewBox.Height / 2));
                Panel.SetZIndex(viewBox, 10000);
                textBlock.Text = NumberOfSec.ToString();
                textBlock.Opacity = Opacity;
            }
            // The start time is set even without a Panel, so the callback still fires after the
            // delay.
            dateTimeStart = DateTime.Now;
        }

        public void Count()
        {
            if (delAfterZero == null)
                return;

            // Elapsed time is truncated to whole seconds, so with 10 seconds the text shows 10 for
            // the first full second, then 9 down to 1.
            int sec = (int)(DateTime.Now - dateTimeStart).TotalSeconds;
            if (sec < NumberOfSec)
            {
                textBlock.Text = (NumberOfSec - sec).ToString();
            }
            else
            {
                System.Media.SystemSounds.Beep.Play();

                if (delAfterZero != null)
                {
                    delAfterZero();
                    delAfterZero = null;
                }

                if (Panel != null && Panel.Children.Contains(viewBox))
                {
                    Panel.Children.Remove(viewBox);
                }
            }
        }

        #endregion


    }

}
