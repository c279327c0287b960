/*
 * Measures how long the info label is held, by mouse or by touch, and reports that duration as a
 * TimeSpan through OnMouseDownAndUp. The press handlers store the current time in timeMouseDown
 * and the release handlers subtract it, so mouse and touch share one start time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FrameworkClasses.Common;
using FrameworkClasses.GUI;

namespace FrameworkClasses.GUI
{
    /// <summary>
    /// Interaction logic for UCPanelTaskControl.xaml
    /// </summary>
    public partial class UCPanelTaskControl : UserControl
    {
        public delegate void DelegateMouseDownAndUp(TimeSpan timeSpan);
        public event DelegateMouseDownAndUp OnMouseDownAndUp=null;
        /// <summary>
        /// This starts at construction time, so a release without an earlier press reports the time
        /// since the control was created.
        /// </summary>
        DateTime timeMouseDown=DateTime.Now;

        public UCPanelTaskControl()
        {
            InitializeComponent();
        }

        private void InfoLabelOnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            timeMouseDown = DateTime.Now;
        }

        private void InfoLabelOnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            TimeSpan timeSpan=DateTime.Now-timeMouseDown;
            if (OnMouseDownAndUp!=null)
                OnMouseDownAndUp(timeSpan);
        }

        private void InfoLabelOnTouchDown(object sender, TouchEventArgs e)
        {
            timeMouseDown = DateTime.Now;
        }

        private void InfoLabelOnTouchUp(object sender, TouchEventArgs e)
        {
            TimeSpan timeSpan = DateTime.Now - timeMouseDown;
            if (OnMouseDownAndUp != null)
                OnMouseDownAndUp(timeSpan);
        }
    }
}
