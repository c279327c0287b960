/*
 * Code-behind for the main settings window. It holds one StorageMain, shows that storage's global
 * setup in the controls, and copies the edited values back when the user saves. The parameterless
 * constructor builds and opens its own storage from the SetupUniversalStorage folder beside the
 * executable; the other constructor receives a ready storage. Both then run Init, which fills the
 * controls and the profile lists used for conversion. The remaining handlers pass the shared
 * storage on to viewers, export and conversion, or call test helpers, and the selection colour is
 * applied to the details viewer on load and on each change.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using UniversalDataV3.Device;
using UniversalDataV3.Loader;
using UniversalDataV3.Node;
using UniversalDataV3.NodeTree;
using UniversalDataV3.ValuesInfos;
using UniversalDataV3.Viewers;
using UniversalStorage.MatlabV1;
using UniversalStorageV3.ExportImport;
using UniversalStorageV3.FilesToStorage;
using UniversalStorageV3.Graphs;
using UniversalStorageV3.Test;
using EvtaDor.Collections;
using XUtils.Extends;
using XUtils.Files.Structures;
using EvtaDor.Navigate;
using XUtils.Test;
using XUtils.Xml;
using System.Windows.Forms;
using UniversalStorageV3.Convert;
using UniversalStorageV3.Main;
using XUtilsGlobalDeskTop.Global;
using Brushes = System.Windows.Media.Brushes;
using UserControl = System.Windows.Controls.UserControl;
using OpenFileDialog = Microsoft.Win32.OpenFileDialog;
namespace UniversalStorageV3.Main {
	public partial class MainWindow : Window {
		#region Flags

		/// <summary>
		/// Bit flags for items that can be locked. The low bits name single controls, the Tab*Items
		/// members combine them per tab, and bits 16 to 19 name whole tabs. For example,
		/// TabGlobal|MainDevice is 0x10000|0x40 = 0x10040.
		/// </summary>
		[System.Flags]
		public enum EnumLockItem : uint {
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
		 /// The combined masks are: TabGlobalItems = 2|4|8 = 14, TabSettingsItems =
		 /// 16+32+64+128+256 = 0x1F0, and TabXmlItems = 512+1024 = 0x600.
		 /// </summary>
		 TabGlobalItems= GlobalBrowse|GlobalBackup|GlobalImportExport,
			TabSettingsItems = MainLocation |MainSettings |MainDevice |MainBackupDir |MainImportExportDir,
			TabXmlItems= XmlDatabaseDir|XmlMainNodeType,
			
			/// <summary>
			/// Tab flags start at 1&lt;&lt;16 = 65536, well above the highest item bit
			/// (1&lt;&lt;10), so tab and item flags never overlap.
			/// </summary>
			TabGlobal = 1<<16,
			TabSettings = 1<<17,
			TabGraphs = 1<<18,
			TabXml = 1<<19,


		}
		#endregion

		#region Variables

		/// <summary>
		/// Used by every handler. This field is assigned only in Init.
		/// </summary>
		private StorageMain storage = null;

		private ListAddRemove<string> deviceNames = new ListAddRemove<string>();
		private ListAddRemove<string> taskNames = new ListAddRemove<string>();

		#endregion

		#region Constructor

		/// <summary>
		/// TotalPath is the SetupUniversalStorage folder next to the running assembly. Open runs
		/// before CheckProfileName reads that path, and no items are locked.
		/// </summary>
		public MainWindow() {
			InitializeComponent();

			// This local has the same name as the field, so the field stays null until Init
			// assigns it.
			StorageMain storage;

			storage = new StorageMain() {
				MainWindow = this,
			};
			storage.TotalPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location.ToString()), "SetupUniversalStorage");
			storage.Open();
			storage.ProfileName = storage.CheckProfileName(storage.TotalPath);
			Init(storage, EnumLockItem.None);

		}
		/// <summary>
		/// Used when a caller already owns a configured storage. The storage is kept as it is, and
		/// the given lock flags go to Init.
		/// </summary>
		public MainWindow(StorageMain storage, EnumLockItem lockItems) {
			InitializeComponent();
			Init(storage, lockItems);

		}


		#endregion

		#region Init

		/// <summary>
		/// Copies the global setup into the controls. The version combo lists every
		/// EnumStorageVersion value and selects the saved one. Both conversion combos list the
		/// profile names found under TotalPath, each from its own call.
		/// </summary>
		private void Init(StorageMain storage, EnumLockItem lockItems) {
			this.storage = storage;

			Title = "UniversalStorage [ Profile: " + storage.ProfileName + " ]";

			tbXmlStoragePath.Text = storage.SetupGlobal.xmlDatabaseDir;
			cbDefaultSubDir.IsChecked = storage.SetupGlobal.xmlDefaultSubDir;
			cbVersion.ItemsSource = Enum.GetValues(typeof(Constants.EnumStorageVersion));
			cbVersion.SelectedItem = storage.SetupGlobal.version;

			cbConverFrom.ItemsSource = StorageMain.GetAllProfilesNames(storage.TotalPath);
			cbConverTo.ItemsSource = StorageMain.GetAllProfilesNames(storage.TotalPath);
		}

		#endregion

		#region Window

		/// <summary>
		/// The colour combo is filled with the PropertyInfo objects of Colors. The saved name, such
		/// as "Red", is then parsed by ColorConverter.ConvertFromString, which throws
		/// FormatException for a name it does not know, so loading stops here on a bad saved name.
		/// </summary>
		private void WindowOnLoaded(object sender, RoutedEventArgs e) {
			cbSelectColor.ItemsSource = typeof(Colors).GetProperties();
			cbSelectColor.SelectedValue = storage.SetupGlobal.colorForSelectName;

			Color c;
			c = (Color)ColorConverter.ConvertFromString(storage.SetupGlobal.colorForSelectName) ;
			storage.ViewerDetails.ColorForSelection = c;
		}

		private void WindowOnClosing(object sender, CancelEventArgs e) {
		}

		/// <summary>
		/// Clears the details viewer's filter (no device name, no device list, minimum level 0)
		/// before browsing with an empty argument.
		/// </summary>
		private void ViewerDetailsOnClick(object sender, RoutedEventArgs e) {
			storage.ViewerDetails.DeviceName = string.Empty;
			storage.ViewerDetails.DeviceNames = null;
			storage.ViewerDetails.MinLevel = 0;
			storage.ViewerDetails.Browse(string.Empty) ;
		}

		private void ViewerTreeOnClick(object sender, RoutedEventArgs e) {
			storage.ShowTreeStructure();
		}
		#endregion

		#region TestAndDemo

		/// <summary>
		/// The dialog opens with the text box's current name. Cancel leaves the text box unchanged.
		/// </summary>
		private void ConvertFileBrowseOnClick(object sender, RoutedEventArgs e) {
			OpenFileDialog dlg;
			dlg = new OpenFileDialog();
			dlg.FileName = tbConvertFileName.Text;

			if ((bool)dlg.ShowDialog() == false) return;       //cancel

			tbConvertFileName.Text = dlg.FileName;
		}
		/// <summary>
		/// ConvertMain is configured through static properties, so all four must be set before
		/// Process runs. A profile combo with nothing selected passes null.
		/// </summary>
		private void ConvertProcessOnClick(object sender, RoutedEventArgs e) {
			ConvertMain.Storage = storage;
			ConvertMain.ProfileFrom = (string)cbConverFrom.SelectedItem;
			ConvertMain.ProfileTo = (string)cbConverTo.SelectedItem;
			ConvertMain.FileRules = tbConvertFileName.Text;
			ConvertMain.Process();
		}
		#endregion

		#region Xml
		/// <summary>
		/// The browse button is enabled only while the change checkbox is ticked.
		/// </summary>
		private void USXmlChangeEnableOnChecked(object sender, RoutedEventArgs e) {
			bXmlSelectPath.IsEnabled = cbXmlChangeEnable.IsChecked.Value;
		}

		/// <summary>
		/// Only OK copies the chosen path, and only into the text box; SetupGlobal changes when the
		/// user saves. Whatever the result, the button and checkbox are reset, so a new change
		/// needs the checkbox ticked again.
		/// </summary>
		private void XmlSelectPathOnClick(object sender, RoutedEventArgs e) {
			NavigatePath dlg;

			dlg = new NavigatePath();
			dlg.NewFolderButtonEnable = false;
			dlg.HeaderText = "Nastaveni adresare s 'ulozistem'";
			dlg.DirPath = storage.SetupGlobal.xmlDatabaseDir;

			if (dlg.Select() == System.Windows.Forms.DialogResult.OK) {
				tbXmlStoragePath.Text = dlg.DirPath;
			}
			bXmlSelectPath.IsEnabled = false;
			cbXmlChangeEnable.IsChecked = false;
		}
		#endregion

		#region Setup
		/// <summary>
		/// Path, subfolder flag and version reach SetupGlobal only here, and SetupSave runs after
		/// all three are copied. The colour name is written to SetupGlobal as soon as it is picked
		/// instead.
		/// </summary>
		private void SaveConfigOnClick(object sender, RoutedEventArgs e) {
			storage.SetupGlobal.xmlDatabaseDir = tbXmlStoragePath.Text;
			storage.SetupGlobal.xmlDefaultSubDir = cbDefaultSubDir.IsChecked.Value;
			storage.SetupGlobal.version = (Constants.EnumStorageVersion)cbVersion.SelectedItem;

			storage.SetupSave();
		}

		#endregion

		#region Items

		private void LoadFromFilesOnClick(object sender, RoutedEventArgs e) {
			FromFilesToStorage.Test();
		}
		#endregion

		#region Export
		private void ExportClick(object sender, RoutedEventArgs e) {
			Export.ToTarget(storage,"Export");
		}

		#endregion

		#region Test

		/// <summary>
		/// Each test button calls a static TestMain method without passing this window's storage.
		/// </summary>
		private void TestShowTreeStructClick(object sender, RoutedEventArgs e) {
			TestMain.ShowTreeStruct();
		}
		private void TestStorageSaveClick(object sender, RoutedEventArgs e) {
			TestMain.StorageSave();
		}
		private void TestStorageLoadClick(object sender, RoutedEventArgs e) {
			TestMain.StorageLoad();
		}

		private void TestOneFileSaveClick(object sender, RoutedEventArgs e) {
			TestMain.OneFileSave();
		}

		private void TestOneFileLoadClick(object sender, RoutedEventArgs e) {
			TestMain.OneFileLoad();
		}
		private void TestCompareClick(object sender, RoutedEventArgs e) {
			TestMain.Compare();
		}

		#endregion

		#region Test and demo

		private void bAndroidOnClick(object sender, RoutedEventArgs e) {

		}
		#endregion





		#region Select color

		/// <summary>
		/// A null selection is ignored. Otherwise the chosen name is stored in the setup at once
		/// and parsed into the details viewer's selection colour, the same steps as on load.
		/// </summary>
		private void cbSelectColor_SelectionChanged(object sender, SelectionChangedEventArgs e) {
			if (cbSelectColor.SelectedValue == null) return;
			storage.SetupGlobal.colorForSelectName = (string)cbSelectColor.SelectedValue;
			Color c;

			c = (Color)ColorConverter.ConvertFromString(storage.SetupGlobal.colorForSelectName);
			storage.ViewerDetails.ColorForSelection = c;

		}
		#endregion



		#region GraphsTest

		private void WebOldLoadDataOnClick(object sender, RoutedEventArgs e) {

		}

		#region Matlab Test

		private void MatlabTestStartOnClick(object sender, RoutedEventArgs e) {

		}

		private void MatlabTestConfigOnClick(object sender, RoutedEventArgs e) {
			MatlabMain.Configure();
		}

		private void MatlabTestSelectOnClick(object sender, RoutedEventArgs e) {

		}

		private void MatlabTestDataOnClick(object sender, RoutedEventArgs e) {

		}
		#endregion

		#region HS CNV01 Test (Tab Xml)

		private void HSCnv01OnClick(object sender, RoutedEventArgs e) {

		}
		#endregion
		#endregion

	}
}
