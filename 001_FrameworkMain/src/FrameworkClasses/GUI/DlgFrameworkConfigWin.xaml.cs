/*
 * A configuration dialog that edits framework settings in separate tabs: the user code and login,
 * the monitor type with its parameters and patient distance, user contact info, and a message to
 * the server. The caller first assigns Framework and then ConfigEnable. The ConfigEnable setter
 * fills the controls from the framework's stored setup and shows only the tabs whose flag is set.
 * The monitor combo boxes start with just the stored entries; fuller lists are loaded from server
 * app-data files when their dropdowns open or close. OK writes the values back for each enabled
 * section.
 */
using FrameworkClasses.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.TextFormatting;
using FrameworkWIN.Common;
using FrameworkClasses.Config;
using FrameworkClasses.Config.User;

namespace FrameworkClasses.GUI
{
    /// <summary>
    /// Interaction logic for DlgFrameworkConfig.xaml
    /// </summary>
    public partial class DlgFrameworkConfig : Window
    {
    public  DlgFrameworkConfig()
        {
            InitializeComponent();
        }

    /// <summary>
    /// Fills the control that raised Loaded with its text through FrameworkCommon.GetTextToControl,
    /// using "FW" for both arguments.
    /// </summary>
    private void itemLoaded_Loaded(object sender, RoutedEventArgs e)
        {
      FrameworkCommon.GetTextToControl((Control)sender, "FW", "FW");
    }

    /// <summary>
    /// Flags chosen through ConfigEnable. OKButtonClick reads them again to decide which sections
    /// to write back; the value is None until the setter runs.
    /// </summary>
    FrameworkConstants.EnumConfigEnable configEnable = FrameworkConstants.EnumConfigEnable.None;
    FrameworkCommon framework = null;
    /// <summary>
    /// Cache for the monitor type list. It is null until the first type dropdown opens, and it is
    /// loaded only once after that.
    /// </summary>
    MonitorsTypesAndFiles monitorTypeFiles = null;

    private void ChildWindow_Loaded(object sender, RoutedEventArgs e)
    {
    }

    public FrameworkCommon Framework
    {
      set
      {
        // musi se nastavovat jako prvni parametr, jinak zde je null (Loaded efect)
        framework = value;
      }
    }

    /// <summary>
    /// Every branch reads framework fields, so Framework must already be assigned. Each flag is
    /// tested on its own and flags can be combined; Title is overwritten by each later matching
    /// block, so Message beats Monitor, which beats UserCode.
    /// </summary>
    public FrameworkConstants.EnumConfigEnable ConfigEnable
    {
      set
      {
        configEnable = value;
        if ((configEnable & FrameworkConstants.EnumConfigEnable.UserCode) != 0)
        {
          // code
          Title = FrameworkCommon.GetText("FWCfgBscTit");

          // The area and location combos each hold only the single configured value.
          cbTargetArea.ItemsSource = new string [] { framework.mainConfig.targetArea };
          cbTargetArea.SelectedIndex = 0;

          cbTargetLocation.ItemsSource = new string [] { framework.mainConfig.targetLocation };
          cbTargetLocation.SelectedIndex = 0;

          tbUserIdent.Text = framework.userSetupCommun.Items.userIdent;
          tbPassword.Text = framework.userSetupCommun.Items.userPswd;

          CodeEnable.IsChecked = framework.userSetupCommun.Items.userLoggedYes;
          // store data enable - if code not OK ( true - > false)
          if (framework.userSetupCommun.Items.userLoggedYes)
          {
            // setup DataSencEnable state only if CodeEnable is true
            DataSendEnable.IsChecked = framework.userSetupCommun.Items.userDataSend;
          }

          // set all disabled or enabled 
          EnableItemsAreaAndLocationAndIdentAndPass();
        }

        if ((configEnable & FrameworkConstants.EnumConfigEnable.Monitor) != 0)
        {
          Title = FrameworkCommon.GetText("FWCfgAppTit");

          // on memory actual type and parmaeter
          cbMonitorTypes.ItemsSource = new List<MonitorsType> { new MonitorsType { monitorsType = framework.SetupMonitor.monitorType } };
          cbMonitorTypes.SelectedIndex = 0;
          cbMonitorNames.ItemsSource = new List<MonitorParams> { new MonitorParams(framework.SetupMonitor.monitorParams) { stored = true } };
          cbMonitorNames.SelectedIndex = 0;
          // A null sender skips the firm-prefix test in cbMonitorName_DropDownClosed. This fills
          // the four numeric fields from the stored params even when they are a custom entry.
          cbMonitorName_DropDownClosed(null, null);

          EnableDisableParams(framework.SetupMonitor.monitorParams);
          nudPacDist.ValueInt = framework.SetupMonitor.patientDistance;
        }

        if ((configEnable & FrameworkConstants.EnumConfigEnable.Message) != 0)
        {
          Title = FrameworkCommon.GetText("FWCfgMsgTit");
        }

        if ((configEnable & FrameworkConstants.EnumConfigEnable.UserInfo) != 0)
        {
          tbUserInfoName.Text = framework.userSetupInfo.Items.Name;
          tbUserInfoContact.Text = framework.userSetupInfo.Items.Contact;
          tbUserInfoAddress.Text = framework.userSetupInfo.Items.Address;
        }

        if ((configEnable & FrameworkConstants.EnumConfigEnable.DevelopCode) != 0)
        {
        }

        // Tab visibility and selection follow the same flags. The IsSelected assignments run in a
        // fixed order.
        TabDevelopCode.Visibility = (configEnable & FrameworkConstants.EnumConfigEnable.DevelopCode) != 0 ? Visibility.Visible : Visibility.Collapsed;
        TabUserInfo.Visibility = (configEnable & FrameworkConstants.EnumConfigEnable.UserInfo) != 0 ? Visibility.Visible : Visibility.Collapsed;
        TabMessageToServer.Visibility = (configEnable & FrameworkConstants.EnumConfigEnable.Message) != 0 ? Visibility.Visible : Visibility.Collapsed;
        TabUserCode.Visibility = (configEnable & FrameworkConstants.EnumConfigEnable.UserCode) != 0 ? Visibility.Visible : Visibility.Collapsed;
        TabMonitor.Visibility = (configEnable & FrameworkConstants.EnumConfigEnable.Monitor) != 0 ? Visibility.Visible : Visibility.Collapsed;

        TabDevelopCode.IsSelected = (configEnable & FrameworkConstants.EnumConfigEnable.DevelopCode) != 0;
        TabUserInfo.IsSelected = (configEnable & FrameworkConstants.EnumConfigEnable.UserInfo) != 0;
        TabMonitor.IsSelected = (configEnable & FrameworkConstants.EnumConfigEnable.Monitor) != 0;
        TabUserCode.IsSelected = (configEnable & FrameworkConstants.EnumConfigEnable.UserCode) != 0;
        TabMessageToServer.IsSelected = (configEnable & FrameworkConstants.EnumConfigEnable.Message) != 0;
      }
    }


    /// <summary>
    /// Set while the handler unchecks CodeEnable itself. The re-raised Checked event then only
    /// refreshes the controls instead of running the user check again.
    /// </summary>
    bool skip = false;
    private void cbUserLoggedYes_Checked(object sender, RoutedEventArgs e)
    {
      // When the credentials are preset, or the event came from the handler's own uncheck, nothing
      // is stored or checked; only the controls are refreshed.
      if (!(UserAndPswd.preSet || skip)/*pri startu na dlouho*/)
      {
        framework.userSetupCommun.Items.userLoggedYes = CodeEnable.IsChecked.Value;
        framework.userSetupCommun.Items.userIdent = tbUserIdent.Text;
        framework.userSetupCommun.Items.userPswd = tbPassword.Text;

        // The checkbox state and the typed credentials are first stored in userSetupCommun.Items.
        // The outcome of the check is then read from UserAndPswd.actualUserState.
        UserAndPswd.UserCheck(framework.AppNameCode, framework.dateTimeActual, framework.userSetupCommun.Items);

        // Any state below LoggedOK forces both the checkbox and the stored userLoggedYes flag back
        // to false.
        if (UserAndPswd.actualUserState < FrameworkConstsBase.EnumUserState.LoggedOK)
        {
          skip = true;
          CodeEnable.IsChecked = framework.userSetupCommun.Items.userLoggedYes = false;
        }

      }
      EnableItemsAreaAndLocationAndIdentAndPass();
      skip = false;
    }

    /// <summary>
    /// The code compares user states by order, as Demo &lt; DemoExpiring &lt; LoggedOK &lt;
    /// LoggedSpecial. Ident and password stay editable only below LoggedOK; the two checkboxes stay
    /// editable only below LoggedSpecial. A preset login locks all four.
    /// </summary>
    private void EnableItemsAreaAndLocationAndIdentAndPass()
    {
      // Prepare
      tbUserIdent.IsEnabled = tbPassword.IsEnabled = UserAndPswd.actualUserState < FrameworkConstsBase.EnumUserState.LoggedOK && !UserAndPswd.preSet;
      CodeEnable.IsEnabled = DataSendEnable.IsEnabled = UserAndPswd.actualUserState < FrameworkConstsBase.EnumUserState.LoggedSpecial && !UserAndPswd.preSet;

      if (UserAndPswd.actualUserState == FrameworkConstsBase.EnumUserState.LoggedPreSet)
      {
        CodeEnable.IsChecked = true;
      }

      // The text key is built from the state name: LoggedOK gives "FWUserStateLoggedOK". From
      // DemoExpiring up, the masked user type is appended in brackets, through a key built the
      // same way.
      string label = FrameworkCommon.GetText( "FWUserState" + UserAndPswd.actualUserState.ToString());
      if (UserAndPswd.actualUserState >= FrameworkConstsBase.EnumUserState.DemoExpiring)
        label += " [" + FrameworkCommon.GetText( ("FWUserType" + (UserAndPswd.actualUserType & FrameworkConstsBase.EnumUserType.UserTypeMask).ToString())) + "]";
      lCorrect.Content = label;
      lCorrect.Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.Black);
      // The nested thresholds pick the colour: black below Demo, red for Demo, purple for
      // DemoExpiring, green for LoggedOK, and blue for LoggedSpecial and above.
      if (UserAndPswd.actualUserState >= FrameworkConstsBase.EnumUserState.Demo)
      {
        lCorrect.Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.Red);
        if (UserAndPswd.actualUserState >= FrameworkConstsBase.EnumUserState.DemoExpiring)
        {
          lCorrect.Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.Purple);
          if (UserAndPswd.actualUserState >= FrameworkConstsBase.EnumUserState.LoggedOK)
          {
            lCorrect.Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.Green);
            if (UserAndPswd.actualUserState >= FrameworkConstsBase.EnumUserState.LoggedSpecial)
            {
              lCorrect.Foreground = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.Blue);
            }
          }
        }
      }
      // Data sending stays allowed only in exactly LoggedOK. Any other state clears the checkbox,
      // including LoggedSpecial.
      if (UserAndPswd.actualUserState != FrameworkConstsBase.EnumUserState.LoggedOK)
      {
        DataSendEnable.IsChecked = false;
      }
    }

    private void bLocalSetupDataDir_Click(object sender, RoutedEventArgs e)
    {
      // Opens a single-file picker with an all-files filter.
      Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
      fileDialog.InitialDirectory = "";
      fileDialog.Multiselect = false;
      fileDialog.Filter = "All files (*.*)|*.*";
      fileDialog.FilterIndex = 1;
      fileDialog.ShowDialog();
    }


    /// <summary>
    /// Replaces the single stored entry with the full type list the first time the dropdown opens.
    /// It then reselects the type whose ToString equals the stored monitorType. First throws when
    /// nothing matches, and the catch falls back to index 0.
    /// </summary>
    private async void cbMonitorTypes_DropDownOpened(object sender, EventArgs e)
    {
      if (monitorTypeFiles != null)
        return;

      monitorTypeFiles = await framework.ServerAppDataFiles.LoadFileAsXmlClass<MonitorsTypesAndFiles>("10MonitorConfig", "MonitorsTypes.xml");
      // Clearing ItemsSource first makes the combo rebind to the new list.
      cbMonitorTypes.ItemsSource = null;
      cbMonitorTypes.ItemsSource = monitorTypeFiles.monitorsFiles;
      cbMonitorTypes.SelectedIndex = 0;
      // configured monitor
      try
      {
        cbMonitorTypes.SelectedItem = monitorTypeFiles.monitorsFiles.First(item => item.ToString() == framework.SetupMonitor.monitorType);
      }
      catch
      {
        cbMonitorTypes.SelectedIndex = 0;
      }
    }


    /// <summary>
    /// The parameter list is loaded once per type and kept on that MonitorsType object, so later
    /// closes take the else branch. The custom entry, with firm "Vlastni nastaveni [ type ]", is
    /// therefore inserted at index 0 only once.
    /// </summary>
    private async void cbMonitorType_DropDownClosed(object sender, EventArgs e)
    {
      MonitorsType monitorsFile = (MonitorsType)cbMonitorTypes.SelectedItem;
      if (monitorsFile.monitorsParams == null)
      {
        monitorsFile.monitorsParams = await framework.ServerAppDataFiles.LoadFileAsXmlClass<MonitorsParams>("10MonitorConfig", monitorsFile.monitorsFile + ".xml");
        monitorsFile.monitorsParams.Monitors.Insert(0, new MonitorParams() { firm = "Vlastni nastaveni [ " + monitorsFile.monitorsType + " ]" });
        PosibleMonitorAndParams(monitorsFile.monitorsParams.Monitors);
      }
      else
      {
        PosibleMonitorAndParams(monitorsFile.monitorsParams.Monitors);
      }
    }

    /// <summary>
    /// Binds the name list and selects the entry whose ToString matches the stored params,
    /// otherwise index 0, which is the custom entry when the list came from
    /// cbMonitorType_DropDownClosed. Editability then follows the selection.
    /// </summary>
    private void PosibleMonitorAndParams(List<MonitorParams> monitorsParams)
    {
      cbMonitorNames.ItemsSource = null;
      cbMonitorNames.ItemsSource = monitorsParams;
      // configured monitor
      try
      {
        cbMonitorNames.SelectedItem = monitorsParams.First(item => item.ToString() == framework.SetupMonitor.monitorParams.ToString());
      }
      catch
      {
        cbMonitorNames.SelectedIndex = 0;
      }
      EnableDisableParams((MonitorParams)cbMonitorNames.SelectedItem);
    }

    private void cbMonitorName_DropDownClosed(object sender, EventArgs e)
    {
      MonitorParams monitorParams = (MonitorParams)cbMonitorNames.SelectedItem;
      // When the user closes the dropdown on a custom entry, the fields keep their current values.
      // A catalogue entry overwrites them with its resolution and physical size.
      if (!monitorParams.firm.StartsWith("Vlastni nastaveni") || sender == null)
      {
        nudResX.ValueInt = (int)monitorParams.resWidth;
        nudResY.ValueInt = (int)monitorParams.resHeight;
        nudSizeX.ValueDouble = monitorParams.sizeWidth;
        nudSizeY.ValueDouble = monitorParams.sizeHeight;
      }
      EnableDisableParams(monitorParams);
    }

    private void EnableDisableParams(MonitorParams monitorParams)
    {
      // The resolution and size fields are editable only while the custom entry is selected.
      nudResX.IsEnabled = nudResY.IsEnabled = nudSizeX.IsEnabled = nudSizeY.IsEnabled = monitorParams.firm.StartsWith("Vlastni nastaveni");
    }



    private void btSendMessageClick(object sender, RoutedEventArgs e)
    {
      // Sends the typed text to the server as a TechMsgUser message, then empties the box.
      framework.DataToServer(FrameworkConstants.EnumCommunWithServer.TechMsgUser, null, tbMessage.Text);
      tbMessage.Text = string.Empty;
    }
    private void bUniversalStorageConfigClick(object sender, RoutedEventArgs e)
    {
      UniversalStorageLocal.Storage.Configure();
    }

    /// <summary>
    /// Writes back only the sections whose flag is set. userDataSend is not stored when the login
    /// is preset.
    /// </summary>
    private void OKButtonClick(object sender, RoutedEventArgs e)
    {
      // User Code
      if ((configEnable & FrameworkConstants.EnumConfigEnable.UserCode) != 0)
      {
        if (!UserAndPswd.preSet)
        {
          framework.userSetupCommun.Items.userDataSend = DataSendEnable.IsChecked.Value;
        }
      }
      // Monitor
      if ((configEnable & FrameworkConstants.EnumConfigEnable.Monitor) != 0)
      {
        // The monitor type is saved as the ToString of the selected item. The selected
        // MonitorParams object itself becomes the stored params.
        framework.SetupMonitor.monitorType = cbMonitorTypes.SelectedItem.ToString();
        framework.SetupMonitor.monitorParams = (MonitorParams)cbMonitorNames.SelectedItem;

        // For a custom entry the field values are cast into that object, for example nudResX 1920
        // becomes ushort 1920 and the sizes become float. This also changes the list entry it came
        // from.
        if (framework.SetupMonitor.monitorParams.ToString().StartsWith("Vlastni nastaveni"))
        {
          framework.SetupMonitor.monitorParams.resWidth = (ushort)nudResX.ValueInt;
          framework.SetupMonitor.monitorParams.resHeight = (ushort)nudResY.ValueInt;
          framework.SetupMonitor.monitorParams.sizeWidth = (float)nudSizeX.ValueDouble;
          framework.SetupMonitor.monitorParams.sizeHeight = (float)nudSizeY.ValueDouble;
        }
        framework.SetupMonitor.patientDistance = nudPacDist.ValueInt;
      }
      // Users Information
      if ((configEnable & FrameworkConstants.EnumConfigEnable.UserInfo) != 0)
      {
        framework.userSetupInfo.Items.Name = tbUserInfoName.Text;
        framework.userSetupInfo.Items.Contact = tbUserInfoContact.Text;
        framework.userSetupInfo.Items.Address = tbUserInfoAddress.Text;
      }



      // Setting DialogResult closes the dialog with a true result.
      if (configEnable == FrameworkConstants.EnumConfigEnable.Message)
      {
        this.DialogResult = true;
      }
      else
      {
        this.DialogResult = true;
      }
    }

    private void bCodeAndPassValid_Click(object sender, RoutedEventArgs e)
    {
    }
  }
}
