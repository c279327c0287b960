/*
 * Turns clicks from the main panel's buttons into enum events for subscribers. One shared handler,
 * OnButtonClick, first maps the sender to a main button value and only falls back to the extra
 * button enum when that gives None, so each click raises at most one of the two events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using XUtils.Delegates;
using FrameworkClasses.Common;
using FrameworkClasses.GUI;

namespace FrameworkClasses.GUI

{
    /// <summary>
    /// Interaction logic for UCPanelMain.xaml
    /// </summary>
    public partial class UCPanelMain : UserControl
    {
        public event DelegatesUniversal.DelegateUniversalGenerToVoid<FrameworkConstants.MainControlButton> OnButtonClickEnum = null;
        public event DelegatesUniversal.DelegateUniversalGenerToVoid<FrameworkConstants.EnumExtraMainButtons> OnButtonExtraClick = null;
        public UCPanelMain()
        {
            InitializeComponent();
        }

        private void btLoaded_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkCommon.GetTextToControl((Control)sender, "FW", "FW");
        }

        public void OnButtonClick(object sender, EventArgs e)
        {
            FrameworkConstants.MainControlButton buttonMainControl = FrameworkUtils.ButtonToEnum<FrameworkConstants.MainControlButton>(sender, false);
            if (buttonMainControl != FrameworkConstants.MainControlButton.None)
            {
                // With no subscriber attached, the click is dropped.
                if (OnButtonClickEnum != null)
                    OnButtonClickEnum(buttonMainControl);
            }
            else
            {
                // This branch is reached only when the sender mapped to MainControlButton.None, so
                // a button counts as extra only if it has no main mapping.
                FrameworkConstants.EnumExtraMainButtons buttonMainExtraControl = FrameworkUtils.ButtonToEnum<FrameworkConstants.EnumExtraMainButtons>(sender, false);

                if (OnButtonExtraClick != null)
                    OnButtonExtraClick(buttonMainExtraControl);

            }
        }
    }
}
