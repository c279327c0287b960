/*
 * Code-behind for the main window, which works on a StorageMain: it fills the settings controls
 * from SetupGlobal and sends button clicks to the storage viewers, conversion, export, test and
 * Matlab helpers. The parameterless constructor loads a profile from AppData and opens its own
 * storage. The other constructor takes a storage the caller supplies and disables switching
 * profiles. Edited paths, sub-dir and version reach SetupGlobal only in SaveConfigOnClick, while
 * the selection colour is applied as soon as it changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using UniversalStorageV4.Convert;
using UniversalStorageV4.ExportImport;
using UniversalStorageV4.FilesToStorage;
using UniversalStorageV4.Test;
using System.Xml.Schema;
using System.Windows.Media;
using UniversalStorage.MatlabV1;
using EvtaDor.Navigate;
using XUtils.Profile;

namespace UniversalStorageV4.Main
{
  /// <summary>
  /// Interaction logic for MainWindow.xaml
  /// </summary>
  public partial class MainWindow : Window
  {
    [Flags]
    public enum EnumLockItem : uint
    {
      None = 0,
      ButtonsSave = 1 << 0,
      GlobalBrowse = 1 << 1,
      GlobalBackup = 1 << 2,
      GlobalImportExport = 1 << 3,
      MainLocation = 1 << 4,
      MainSettings = 1 << 5,
      MainDevice = 1 << 6,
      MainBackupDir = 1 << 7,
      MainImportExportDir = 1 << 8,
      XmlDatabaseDir = 1 << 9,
      XmlMainNodeType = 1 << 10,
      /// <summary>
      /// The tab masks combine the item bits: 14 = 2+4+8, the three Global items; 496 =
      /// 16+32+64+128+256, bits 4 to 8; 1536 = 512+1024, the two Xml items. The tab flags
      /// themselves start at bit 16, so they never overlap item bits.
      /// </summary>
      TabGlobalItems = 14,
      TabSettingsItems = 496,
      TabXmlItems = 1536,

      TabGlobal = 1 << 16,
      TabSettings = 1 << 17,
      TabGraphs = 1 << 18,
      TabXml = 1 << 19
    }

    /// <summary>
    /// The property initializer creates the profile object, but it is usable only after Init has
    /// run in the constructor, which sets ProfileDir and ProfileName.
    /// </summary>
    private XUtils.Profile.ProfileUtils01 Profile { get; set; } = new ProfileUtils01();


    private StorageMain storage;

    public MainWindow()
    {
      InitializeComponent();

      var dirProfile =  System.IO.Path.Combine(XUtils.DirsAndFiles.SpecialDirs.GetDirectory(XUtils.DirsAndFiles.SpecialDirs.EnumLocationType.AppData),"Setup");
      Profile.Init(this, dirProfile,null);
      // Both combo boxes share one array: the names of all directories in the parent of
      // ProfileDir. For example, with ProfileDir ...\P\A and a sibling ...\P\B, both lists offer A
      // and B.
      cbConverFrom.ItemsSource = cbConverTo.ItemsSource = System.IO.Directory.GetDirectories(System.IO.Path.GetDirectoryName(Profile.ProfileDir)).Select(System.IO.Path.GetFileName).ToArray();

      var myStorage = new StorageMain {MainWindow = this};
      // PathSetup must be set before Open so that the storage reads this profile's setup.
      myStorage.PathSetup = Profile.ProfileDir;
      myStorage.Open();
      Init(myStorage, EnumLockItem.None);
    }

    public MainWindow(StorageMain storage, EnumLockItem lockItems)
    {
      InitializeComponent();
      Init(storage, lockItems);
      // Switching profiles restarts the whole application, so it is disabled when storage is
      // supplied by a caller.
      bSetProfile.IsEnabled = false;
    }

    void Init(StorageMain storage, EnumLockItem lockItems)
    {
      this.storage = storage;

      Title = "UniversalStorage";
      tbProfileName.Text = @"---";
      // These controls only mirror SetupGlobal, and edits are written back by SaveConfigOnClick.
      tbXmlStoragePath.Text = storage.SetupGlobal.xmlDatabaseDir;
      cbDefaultSubDir.IsChecked = storage.SetupGlobal.xmlDefaultSubDir;
      cbVersion.ItemsSource = System.Enum.GetValues(typeof(Constants.EnumStorageVersion));
      cbVersion.SelectedItem = storage.SetupGlobal.version;
    }

    void WindowOnLoaded(object sender, RoutedEventArgs e)
    {
      // The items are the PropertyInfo objects of every static property of Colors.
      cbSelectColor.ItemsSource = typeof(System.Windows.Media.Colors).GetProperties();

      cbSelectColor.SelectedValue = storage.SetupGlobal.colorForSelectName;
      // ConvertFromString parses the stored name, such as "Red", and throws on a name it does not
      // recognise.
      storage.ViewerDetails.ColorForSelection = (Color)System.Windows.Media.ColorConverter.ConvertFromString(storage.SetupGlobal.colorForSelectName);
    }

    void WindowOnClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    void SetProfileOnClick(object sender, RoutedEventArgs e)
    {
      // Select returns false when no profile is chosen. Otherwise the program launches a new copy
      // of itself and shuts down, and the new copy's parameterless constructor loads the selected
      // profile.
      if (!Profile.Select(this, false)) return;

      System.Diagnostics.Process.Start(Application.ResourceAssembly.Location);
      Application.Current.Shutdown();
    }

    void ViewerDetailsOnClick(object sender, RoutedEventArgs e)
    {
      // Clearing the device filter and setting the minimum level to Device makes the viewer browse
      // from the top with no restriction.
      storage.ViewerDetails.DeviceName = string.Empty;
      storage.ViewerDetails.DeviceNames = null;
      storage.ViewerDetails.MinLevel = UniversalDataV4.Node.DataNodeBase.EnumType.Device;
      storage.ViewerDetails.Browse(string.Empty);
    }

    void ViewerTreeOnClick(object sender, RoutedEventArgs e)
    {
      storage.ShowTreeStructure();
    }

    void ConvertFileBrowseOnClick(object sender, RoutedEventArgs e)
    {
      var dlg = new Microsoft.Win32.OpenFileDialog();
      dlg.FileName = tbConvertFileName.Text;
      // A cancelled dialog leaves the current file name untouched.
      if (dlg.ShowDialog() == false) return;
      tbConvertFileName.Text = dlg.FileName;
    }

    void ConvertProcessOnClick(object sender, RoutedEventArgs e)
    {
      // ConvertMain is configured through static members, so all four must be set before Process.
      // An empty combo box passes null.
      ConvertMain.Storage = storage;
      ConvertMain.ProfileFrom =(string)cbConverFrom.SelectedItem;
      ConvertMain.ProfileTo = (string)cbConverTo.SelectedItem;
      ConvertMain.FileRules = tbConvertFileName.Text;
      ConvertMain.Process();
    }

    void USXmlChangeEnableOnChecked(object sender, RoutedEventArgs e)
    {
      // IsChecked.Value throws if the checkbox is in its indeterminate state.
      bXmlSelectPath.IsEnabled = cbXmlChangeEnable.IsChecked.Value;
    }

    private void XmlSelectPathOnClick(object sender, RoutedEventArgs e)
    {
      var f = new NavigatePath();
      f.NewFolderButtonEnable = false;
      f.HeaderText = "Nastaveni adresare s 'ulozistem'";
      f.DirPath = storage.SetupGlobal.xmlDatabaseDir;
      // Only an OK result changes the text box, and the edit lock below is reset whatever the
      // result.
      if (f.Select()== System.Windows.Forms.DialogResult.OK)
        tbXmlStoragePath.Text = f.DirPath;

      bXmlSelectPath.IsEnabled = false;
      cbXmlChangeEnable.IsChecked = false;
    }

    void SaveConfigOnClick(object sender, RoutedEventArgs e)
    {
      storage.SetupGlobal.xmlDatabaseDir = tbXmlStoragePath.Text;
      storage.SetupGlobal.xmlDefaultSubDir = cbDefaultSubDir.IsChecked.Value ;
      // The cast requires a version to be selected; with none, it throws.
      storage.SetupGlobal.version = (Constants.EnumStorageVersion)cbVersion.SelectedItem;
      // SetupSave persists the values assigned just above.
      storage.SetupSave();
    }

    void LoadFromFilesOnClick(object sender, RoutedEventArgs e)
    {
      FromFilesToStorage.Test();
    }

    void ExportClick(object sender, RoutedEventArgs e)
    {
      Export.ToTarget(storage,"Export");
    }

    void TestShowTreeStructClick(object sender, RoutedEventArgs e)
    {
      TestMain.ShowTreeStruct();
    }

    void TestStorageSaveClick(object sender, RoutedEventArgs e)
    {
      TestMain.StorageSave();
    }

    void TestStorageLoadClick(object sender, RoutedEventArgs e)
    {
      TestMain.StorageLoad();
    }

    void TestOneFileSaveClick(object sender, RoutedEventArgs e)
    {
      TestMain.OneFileSave();
    }

    void TestOneFileLoadClick(object sender, RoutedEventArgs e)
    {
      TestMain.OneFileLoad();
    }

    void TestCompareClick(object sender, RoutedEventArgs e)
    {
      TestMain.Compare();
    }

    void bAndroidOnClick(object sender, RoutedEventArgs e)
    {

    }

    private void cbSelectColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // A cleared selection is ignored. A new colour goes to the viewer at once, but it is
      // persisted only by SetupSave.
      if (cbSelectColor.SelectedValue == null) return;
      storage.SetupGlobal.colorForSelectName = (string)cbSelectColor.SelectedValue;
      storage.ViewerDetails.ColorForSelection = (Color) System.Windows.Media.ColorConverter.ConvertFromString(storage.SetupGlobal.colorForSelectName);
    }

    void WebOldLoadDataOnClick(object sender, RoutedEventArgs e)
    {
    }

    void MatlabTestStartOnClick(object sender, RoutedEventArgs e)
    {
      // Matlab is started with the name of the current profile.
      MatlabMain.Start(Profile.ProfileName);
    }

    void MatlabTestConfigOnClick(object sender, RoutedEventArgs e)
    {
      MatlabMain.Configure();
    }

    void MatlabTestSelectOnClick(object sender, RoutedEventArgs e)
    {

    }

    void MatlabTestDataOnClick(object sender, RoutedEventArgs e)
    {
    }

    void HSCnv01OnClick(object sender, RoutedEventArgs e)
    {
    }

  
  }
}
