/*
 * Drives a WPF activation panel over the shared InfoAppStatic and InfoUserStatic records. On load
 * it fills the target choices from the application's '|'-separated lists and restores the user's
 * stored entries. The activate button copies the form into the shared user record before awaiting
 * activation, while deactivate takes no input. Every path ends in OutText, which redraws the
 * status, details and enabled controls from the current activation state.
 */
namespace EvtaDor.Security
{
    using System;

    using System.Windows;
    using System.Windows.Controls;

    using System.Windows.Media;
    using System.Windows.Media.Animation;

    using XUtils;
    using XUtils.Controls;
    using XUtils.Graphics;
    using EvtaDor.Infos;

    /// <summary>
    /// Interaction logic for UCAppActivation.xaml
    /// </summary>
    public partial class UCAppActivation : UserControl
    {
        #region public and private fields, properties, constructor

        public UCAppActivation()
        {
            InitializeComponent();
        }

        #endregion public and private fields, properties, constructor
        
        #region base procedures

        /// <summary>
        /// Restores stored choices where present and otherwise selects the first split entry; the
        /// password box is cleared here and refilled by OutText only when already active.
        /// </summary>
        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            // 1
            cbTargetArea.ItemsSource = InfoAppStatic.Info.Ext.TargetArea.Split('|');
            cbTargetLocation.ItemsSource = InfoAppStatic.Info.Ext.TargetLocation.Split('|');

            // 2
            if (!string.IsNullOrWhiteSpace(InfoUserStatic.Info.TargetArea))
            {
                cbTargetArea.Text = InfoUserStatic.Info.TargetArea;
            }
            else
            {
                cbTargetArea.SelectedIndex = 0;
            }

            if (!string.IsNullOrWhiteSpace(InfoUserStatic.Info.TargetLocation))
            {
                cbTargetLocation.Text = InfoUserStatic.Info.TargetLocation;
            }
            else
            {
                cbTargetLocation.SelectedIndex = 0;
            }

            if (!string.IsNullOrWhiteSpace(InfoUserStatic.Info.Ident))
            {
                tbUserIdent.Text = InfoUserStatic.Info.Ident;
            }
            else
            {
                // A fixed default ident fills the box when none is stored.
                tbUserIdent.Text = "0101000011";
            }
            tbUserPsw.Text = string.Empty;
            this.OutText();
        }

        /// <summary>
        /// Reset is called before the form values are copied in, and OutText runs after the await,
        /// so the panel shows the state the activation call leaves behind.
        /// </summary>
        private async void OnActiveClick(object sender, RoutedEventArgs e)
        {
            // 1
            InfoUserStatic.Info.Reset();

            // 2
            InfoUserStatic.Info.TargetArea      = this.cbTargetArea.Text;
            InfoUserStatic.Info.TargetLocation  = this.cbTargetLocation.Text;
            InfoUserStatic.Info.Ident           = this.tbUserIdent.Text;
            InfoUserStatic.Info.Psw             = this.tbUserPsw.Text;

            // 3
            await AppActivationUtils.Activate();

            this.OutText();
        }

        private void OnDeActiveClick(object sender, RoutedEventArgs e)
        {
            // 1
            AppActivationUtils.DeActivate();

            this.OutText();
        }

        /// <summary>
        /// The password box shows the stored password only while DoneActive; the inputs and
        /// activate button are enabled only when not active, and deactivate only when active, so
        /// one action is offered at a time.
        /// </summary>
        private void OutText()
        {
            // 1
            this.tbUserPsw.Text = (AppActivationUtils.ActivationState == AppActivationUtils.EnumActivationState.DoneActive) 
                                        ? InfoUserStatic.Info.Psw
                                        : string.Empty;

            // 2
            DescriptionAttribute psw_infos = AttributesUtils.GetDescriptionAttribute(AppActivationUtils.ActivationState);
            // The status text is the Description name of the current activation state.
            this.lActivationStatus.Content = psw_infos.Name;
            // Error text depends on state: "(OK)" when active, the user error's description in the
            // CheckUser state, and the activation error's description otherwise.
            if (AppActivationUtils.ActivationState == AppActivationUtils.EnumActivationState.DoneActive)
            {
                this.lActivationError.Content = "(OK)";
            }
            else if (AppActivationUtils.ActivationState == AppActivationUtils.EnumActivationState.CheckUser)
            {
                DescriptionAttribute userError  = AttributesUtils.GetDescriptionAttribute(InfoUserStatic.Info.UserError);
                this.lActivationError.Content   = "Uživatel: " + userError.Name;
            }
            else
            {
                DescriptionAttribute psw_err    = AttributesUtils.GetDescriptionAttribute(AppActivationUtils.ActivationError);
                this.lActivationError.Content   = "Chyba: " + psw_err.Name;
            }

            // Green for DoneActive, red for any other state.
            this.lActivationStatus.Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush((AppActivationUtils.ActivationState == AppActivationUtils.EnumActivationState.DoneActive) ? Colors.Green : Colors.Red);

            this.lUserTypeInfo.Content      = AttributesUtils.GetDescriptionAttribute(InfoUserStatic.Info.UserType).Name;
            // A null TimeValid means no expiry and shows a placeholder; otherwise the date prints
            // as day, month and year, each with a bracketed label.
            this.lTimeValidInfo.Content     = (!InfoUserStatic.Info.TimeValid.HasValue) ? "(Neomezeno)" : InfoUserStatic.Info.TimeValid.Value.ToString("dd'(den) 'MM'(měsíc)' yyyy'(rok)'");
            this.lExtraTasksInfo.Content    = UserIdentAndPsw.GetFrendlyStringFromGroups(InfoUserStatic.Info.ExtraGroups);
            this.lExpermTasksInfo.Content   = UserIdentAndPsw.GetFrendlyStringFromGroups(InfoUserStatic.Info.ExpermGroups);
            this.lAppTypeInfo.Content       = (!string.IsNullOrWhiteSpace(InfoAppStatic.Info.AddTypeInfo)) ? InfoAppStatic.Info.AddTypeInfo : "(Neuvedeno)";

            // 4
            this.cbTargetArea.IsEnabled = this.cbTargetLocation.IsEnabled = this.tbUserIdent.IsEnabled = this.tbUserPsw.IsEnabled = this.bActivate.IsEnabled = (AppActivationUtils.ActivationState != AppActivationUtils.EnumActivationState.DoneActive);
            this.bDeActivate.IsEnabled = (AppActivationUtils.ActivationState == AppActivationUtils.EnumActivationState.DoneActive);
        }

        #endregion base procedures
    }
}
