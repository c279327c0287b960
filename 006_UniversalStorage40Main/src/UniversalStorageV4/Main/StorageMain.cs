/*
 * Keeps a tree of data nodes rooted at DataNodeBase, where patients hold visits and measures and
 * devices are stored under them. It offers dialog-driven select, load, save, update and
 * patient-creation operations through a ViewerDetails that is created on first use. Open loads two
 * setup files from PathSetup and builds the root, so PathSetup must be set first and Open must run
 * before anything reads DataNodeRoot. The current patient is kept in actualPatientStorageInfo and
 * actualPatientDataValue. SelectPatient, SelectData and SaveWithProgress write these fields, and
 * SaveToActualPatient and GetActualPatientName read them. The class also enumerates as a
 * depth-first walk configured by SetLINQParams; SearchByLINQ and GetPatients query that walk, so
 * every enumeration shares the search fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using EvtaDor.DialogsSimple;
using XUtils.DirsAndFiles;
using XUtils.Setup;
using XUtils.Xml;
using XUtilsUniStore;

using UniversalDataV4;
using UniversalDataV4.InfGroups;
using UniversalDataV4.Items;
using UniversalDataV4.Node;
using UniversalDataV4.NodeLoadSaveUpdate;
using UniversalDataV4.NodeMemory;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.Values;
using UniversalDataV4.Constants;

using UniversalStorageV4.ExportImport;
using UniversalStorageV4.Viewer;

namespace UniversalStorageV4.Main
{
  /// <summary>
  /// Implements the non-generic IEnumerable so that queries can run
  /// OfType&lt;StorageDataValueInfo&gt;() over the node walk in GetEnumerator.
  /// </summary>
  public class StorageMain : IEnumerable
  {
    /// <summary>
    /// Both setup wrappers get the same FilePath in Open and are told apart by FileName.
    /// </summary>
    SetupWrapper<SetupGlobal> setupGlobal = new
      SetupWrapper<SetupGlobal>(true) { FileName = "StorageSetupGlobal", LocationType = SpecialDirs.EnumLocationType.AppDataRoamingThisApp };
    SetupWrapper<SetupExport> setupExportImport = new
      SetupWrapper<SetupExport>(true) { FileName = "StorageSetupExport", LocationType = SpecialDirs.EnumLocationType.AppDataRoamingThisApp };
    /// <summary>
    /// Passed to MainWindow when Configure builds it. The LockItems setter only takes effect if it
    /// is called before the window exists.
    /// </summary>
    MainWindow.EnumLockItem lockItems = 
      MainWindow.EnumLockItem.MainLocation | MainWindow.EnumLockItem.XmlMainNodeType;


    DataNodeBase dataNodeRoot = null;
    string deviceName = string.Empty;

    Dictionary<string, DataNodeBase> profileName2dataNodeRoot = new Dictionary<string, DataNodeBase>();

    public SetupGlobal SetupGlobal { get { return setupGlobal.Items; } }
    public SetupExport SetupExportImport { get { return setupExportImport.Items; } }
    /// <summary>
    /// FilePath is assigned only in Open, so calling this earlier writes nothing. Only the global
    /// path is checked because both wrappers share it.
    /// </summary>
    public void SetupSave()
    {
      if (!string.IsNullOrEmpty(setupGlobal.FilePath))
      {
        setupGlobal.Save();
        setupExportImport.Save();
      }
    }
    public MainWindow.EnumLockItem LockItems { set { lockItems = value; } }
    //
    public string PathData { get; set; }
    public string PathSetup { get; set; }
    //
    public string DeviceName { get { return deviceName; } set { deviceName = value; if (viewerDetails != null) ViewerDetails.DeviceName = value; } }
    DataNodeBase.EnumType maxLevel;
    DataNodeBase.EnumType minLevel;
    /// <summary>
    /// Same pattern as DeviceName: the value is stored here and pushed to the viewer now or copied
    /// at its creation.
    /// </summary>
    public DataNodeBase.EnumType MinLevel { get { return minLevel; } set { minLevel = value; if (viewerDetails != null) ViewerDetails.MinLevel = value; } }
    //
    public string DoctorActual { set { ViewerDetails.DoctorActual = value; } }
    public bool ShowTaskTypeName { set { ViewerDetails.ShowTaskTypeName = value; } }

    public DataNodeBase DataNodeRoot { get { return dataNodeRoot; } }

    public MainWindow MainWindow { get; set; }



    public StorageMain()
    {
    }

    /// <summary>
    /// Both setups load from one folder: PathSetup combined with "UniversalStorage". The root is
    /// built only when the setup version is Version4; otherwise dataNodeRoot keeps its earlier
    /// value, which is null on the first call.
    /// </summary>
    public void Open()
    {
      setupGlobal.FilePath = setupExportImport.FilePath = Path.Combine(PathSetup, "UniversalStorage");
      setupGlobal.LoadOrCreate();
      setupExportImport.LoadOrCreate();
      //

      string xmlDatabaseDir = Path.Combine(!string.IsNullOrWhiteSpace(PathData) ? PathData : "USDataDefault");
      if (!string.IsNullOrWhiteSpace(setupGlobal.Items.xmlDatabaseDir)) xmlDatabaseDir = setupGlobal.Items.xmlDatabaseDir;
      if (setupGlobal.Items.xmlDefaultSubDir) xmlDatabaseDir = Path.Combine(xmlDatabaseDir, "UniversalStotage");

      if (setupGlobal.Items.version == Constants.EnumStorageVersion.Version4)
      {
        dataNodeRoot = new UniversalXmlV4.Node.DataNodeXmlRoot(xmlDatabaseDir);
      }
      // Viewers created before Open would otherwise keep the old root.
      if (viewerDetails != null) viewerDetails.DataNodeRoot = dataNodeRoot;
      if (viewerTree != null) viewerTree.DataNodeRoot = dataNodeRoot;
    }
    public void Close()
    {
    }

    public void Browse()
    {
      ViewerDetails.Browse();
    }

    /// <summary>
    /// Reuses one configuration window while it is open. The Closing handler clears the property so
    /// the next call builds a new window, since a closed WPF window cannot be shown again.
    /// </summary>
    public void Configure()
    {
      if (MainWindow == null)
      {
        MainWindow = new MainWindow(this, lockItems);
        MainWindow.Title = "UniversalStorage - Configuration";
        MainWindow.Closing += (sender, e) => { MainWindow = null; };
      }

      MainWindow.ShowDialog();
    }



    ViewerDetails viewerDetails;
    /// <summary>
    /// Created on first access and seeded with the current root, setup, levels and device name.
    /// ColorConverter throws if colorForSelectName is not a color it can parse, and then the getter
    /// throws.
    /// </summary>
    public ViewerDetails ViewerDetails
    {
      get
      {
        if (viewerDetails == null)
        {
          viewerDetails = new ViewerDetails();

          viewerDetails.setupGlobal = setupGlobal;

          viewerDetails.DataNodeRoot = DataNodeRoot;
          viewerDetails.ColorForSelection = (Color)ColorConverter.ConvertFromString(SetupGlobal.colorForSelectName);

          viewerDetails.MaxLevel = maxLevel;
          viewerDetails.MinLevel = minLevel;
          viewerDetails.DeviceName = deviceName;
        }

        return viewerDetails;
      }
    }

    /// <summary>
    /// The tree viewer is created once. A later Open replaces its root.
    /// </summary>
    public void ShowTreeStructure()
    {
      if (viewerTree == null)
      {
        viewerTree = new ViewerTree();
        viewerTree.DataNodeRoot = DataNodeRoot;
      }
      viewerTree.ShowStructure();
    }
    ViewerTree viewerTree = null;

    public Window Owner { get; set; }

    /// <summary>
    /// Raises MinLevel to Patient only for the dialog; the finally block restores it even if
    /// selection throws. A cancelled selection leaves the previous current patient in place.
    /// </summary>
    public void SelectPatient()
    {
      DataNodeBase.EnumType minLevelBakup = MinLevel;
      MinLevel = DataNodeBase.EnumType.Patient;

      try
      {

        StorageDataValueInfo[] storageDataValueInfo = null;
        ViewerDetails.Owner = Owner;
        if (ViewerDetails.SelectItems(null, Constants.EnumSelectLevelType.PatientOne, ref storageDataValueInfo))
        {
          actualPatientStorageInfo = storageDataValueInfo[0];
          actualPatientDataValue = actualPatientStorageInfo.value.dataValue as DataValueInfoPatient;
        }
      }
      finally
      {
        MinLevel = minLevelBakup;
      }
    }

    public StorageDataValueInfo actualPatientStorageInfo = null;
    public DataValueInfoPatient actualPatientDataValue = null;

    /// <summary>
    /// Returns null if the user cancels. The current patient is taken from the path of the first
    /// selected item by looking up its Patient-level ancestor.
    /// </summary>
    public DataValueInfoDevice[] SelectData(string infoText = null, bool multiple = false)
    {
      StorageDataValueInfo[] storageDataValueInfo = null;
      ViewerDetails.Owner = Owner;
      if (!ViewerDetails.SelectItems(infoText, multiple ? Constants.EnumSelectLevelType.DeviceMany : Constants.EnumSelectLevelType.DeviceOne , ref storageDataValueInfo))
        return null;

      StorageDataValue storageDataValue = storageDataValueInfo[0].GetPathNodeType(DataNodeBase.EnumType.Patient);
      actualPatientStorageInfo = new StorageDataValueInfo(storageDataValue);
      // If that ancestor's value is not a patient, the cast throws; an error message is shown and
      // nothing is returned.
      try
      {
        actualPatientDataValue = (DataValueInfoPatient)actualPatientStorageInfo.value.dataValue;
      }
      catch
      {
        MessageBox.Show("Byl vybrán nesprávný typ / formát dat.", "!!! Nespravný výběr dat");
        return null;
      }

      List<DataValueInfoDevice> result = new List<DataValueInfoDevice>();
      // Each selected item is loaded before its value is read. Items whose value is not a device
      // become null entries because of the "as" cast.
      foreach (StorageDataValueInfo sDVI in storageDataValueInfo)
      {
        sDVI.Load();
        result.Add(sDVI.value.dataValue as DataValueInfoDevice);
      }

      return result.ToArray();
    }

    /// <summary>
    /// With a current patient, the device is saved straight under its node. Otherwise the user is
    /// asked, and Yes passes a null patient so that SaveWithProgress opens the patient selection.
    /// </summary>
    public bool SaveToActualPatient(DataValueInfoDevice device, string infoText = null)
    {
      if(actualPatientStorageInfo != null && actualPatientStorageInfo.value != null)
        return SaveWithProgress(infoText, actualPatientStorageInfo.value.dataNode, device);

      if (DlgLocal(infoText,
        "Dosud nebyl vybran pacient pro ulození dat!\n" +
        "Data tedy zatím nejsou uložena!\n" +
        "\n" +
        "Ano - Nyní vybrat pacienta a data uložit\n" +
        "Ne - Data nyni neukladat (možná později)", DlgSimpleText.EnumButtons.YesNo) == DlgSimpleText.EnumButtons.Yes)
      {
        return SaveWithProgress(infoText, null, device);
      }

      return false;
    }


    public DataNodeBase CreatePatient(string nameFirst, string nameLast, string ident)
    {
      return CreatePatient(nameFirst, nameLast, ident, string.Empty);
    }

    public DataNodeBase CreatePatient(string nameFirst, string nameLast, string ident, string nameDoctor)
    {
      // The patient's display name is first and last name joined by a space; for example "X" and
      // "Y" give "X Y". Its time is now.
      DataValueInfoPatient dataValueInfoPatient =  new DataValueInfoPatient(nameFirst + " " + nameLast)
      {
        DateTime = DateTime.Now,
      };

      InfoGroup iGPersonal = dataValueInfoPatient.InfoGroups.Add(ConstantItems.Patient.InfoGroups.Basic);
      iGPersonal.Items.GetOrCreate<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.NameFirst).Value = nameFirst;
      iGPersonal.Items.GetOrCreate<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.NameLast).Value = nameLast;
      iGPersonal.Items.GetOrCreate<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.Ident).Value = ident;

      return CreatePatient(dataValueInfoPatient,nameDoctor);
    }

    /// <summary>
    /// Adds a doctor group holding one name, then appends the patient, a "Visit" node and a
    /// "Measure" node to the root. It returns the node from the last AddChild in the chain, which
    /// callers pass to SaveWithProgress as the patient node.
    /// </summary>
    public DataNodeBase CreatePatient(DataValueInfoPatient infoPatient, string nameDoctor)
    {
      InfoGroup iGDoctor = infoPatient.InfoGroups.Add(ConstantItems.Patient.InfoGroups.Doctor);
      iGDoctor.Items.Add(new DataValueListString(ConstantItems.Patient.InfoGroups.DoctorItems.Names, nameDoctor));

      return
        DataNodeRoot.
          AddChild(infoPatient).
          AddChild(new DataValueInfoVisit("Visit")).
          AddChild(new DataValueInfoMeasure("Measure"));
    }



    /// <summary>
    /// Walks every Patient-level node and filters in memory. An empty first or last name matches
    /// any value. The ident is compared only when one is given, and patients with a blank ident are
    /// then excluded. The method returns null rather than an empty array when nothing matches, and
    /// onlyFirst stops at the first match.
    /// </summary>
    public StorageDataValueInfo[] GetPatients(string nameFirstIn, string nameLastIn, string identIn, bool onlyFirst)
    {
      StorageDataValueInfo[] searchResults = null;

      searchResults = SearchByLINQ(DataNodeRoot, DataNodeBase.EnumType.Patient, null, EnumSearchByLINQParams.None);
      if (searchResults == null || searchResults.Length == 0)
        return null;

      List<StorageDataValueInfo> output = new List<StorageDataValueInfo>();
      foreach (StorageDataValueInfo sDataValInf in searchResults)
      {
        DataValueInfoPatient dataValueInfoPatient = sDataValInf.value.dataValue as DataValueInfoPatient;
        InfoGroup iG = dataValueInfoPatient.InfoGroups.GetOrCreate(ConstantItems.Patient.InfoGroups.Basic);

        string nameFirstP = iG.GetNameFirst();
        string nameLastP = iG.GetNameLast();
        if (string.IsNullOrEmpty(nameFirstIn) || nameFirstP == nameFirstIn)
          if (string.IsNullOrEmpty(nameLastIn) || nameLastP == nameLastIn)
          {
            if (!string.IsNullOrWhiteSpace(identIn))
            {
              string identP = iG.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.Ident).Value;
              if (string.IsNullOrWhiteSpace(identP) || identIn != identP)
                continue;
            }

            output.Add(sDataValInf);
            if (onlyFirst)
              break;
          }
      }

      if (output.Count == 0)
        return null;

      return output.ToArray();
    }

    /// <summary>
    /// Defaults the header, lets the user select at the given level, then loads the content of each
    /// selected info item with a progress display.
    /// </summary>
    public bool LoadWithProgress(string headerText, Constants.EnumSelectLevelType levelToSelect, 
      ref StorageDataValueInfo[] storageDataValueInfos)
    {
      if (string.IsNullOrEmpty(headerText))
        headerText = "Nacteni polozky / polozek";

      ViewerDetails.Owner = Owner;
      if (!ViewerDetails.SelectItems(headerText, levelToSelect, ref storageDataValueInfos))
        return false;

      LoadSaveUpdateProgress lsup = new LoadSaveUpdateProgress();
      foreach (StorageDataValueInfo sDataValInfo in storageDataValueInfos)
      {
        if (sDataValInfo.value.dataNode.Value.IsInfoItem)
          lsup.LoadSaveUpdate(LoadSaveUpdateProgress.EnumActionProcessed.Load, 
            sDataValInfo.value.dataNode, headerText, sDataValInfo.value.dataValue.Name, sDataValInfo.value.dataNode.Items);

        // Copies the node's value back into dataValue so callers see the loaded value rather than
        // the one captured during selection.
        sDataValInfo.value.dataValue = sDataValInfo.value.dataNode.Value;
      }

      if (storageDataValueInfos == null || storageDataValueInfos.Length == 0)
        return false;

      return true;
    }

    public bool SaveWithProgress(string headerText, DataNodeBase dataNodePatient, DataValueInfoDevice device)
    {
      return SaveWithProgress(headerText, ref dataNodePatient, device);
    }

    /// <summary>
    /// dataNodePatient is ref so that a patient picked in the dialog goes back to the caller.
    /// SaveWithProgressDevices relies on this to ask only once for several devices. A pick also
    /// becomes the current patient.
    /// </summary>
    public bool SaveWithProgress(string headerText, ref DataNodeBase dataNodePatient, DataValueInfoDevice device)
    {
      if (dataNodePatient == null)
      {
        StorageDataValueInfo[] storageDataValueInfos = null;
        ViewerDetails.Owner = Owner;
        if (!ViewerDetails.SelectItems(headerText, Constants.EnumSelectLevelType.PatientOne, ref storageDataValueInfos))
          return false;

        dataNodePatient = storageDataValueInfos[0].value.dataNode;
        actualPatientStorageInfo = storageDataValueInfos[0];
        actualPatientDataValue = storageDataValueInfos[0].value.dataValue as DataValueInfoPatient;
      }

      // Descends through first children until a node whose DataType is HigMes, and the device gets
      // a new child node there. The loop assumes such a node exists along the first-child chain.
      DataNodeBase dataNodePatientVisit = dataNodePatient;
      while (dataNodePatientVisit.Value.DataType != ConstantTypes.EnumDataValueType.HigMes) dataNodePatientVisit = dataNodePatientVisit.GetChildren()[0];
      DataNodeBase dataNodePatientVisitDevice = dataNodePatientVisit.CreateChild();
      dataNodePatientVisitDevice.Value = device;
      // The device is wrapped in a DataNodeMemory so its items can be written into the new node. A
      // comment dialog runs before the save starts.
      DataNodeMemory dataNodeMemory = new DataNodeMemory(device);

      Dlgs01.CommentToInfoItem(Owner, Utils01.EnumToWhat.Big, device, Dlgs01.EnumDlgToWhat.CommentSaveData);

      LoadSaveUpdateProgress lsup = new LoadSaveUpdateProgress() { Owner = Owner };
      lsup.LoadSaveUpdate(LoadSaveUpdateProgress.EnumActionProcessed.Save, 
        dataNodePatientVisitDevice, headerText, dataNodePatientVisitDevice.Value.Name, dataNodeMemory.Items);

      return true;
    }

    /// <summary>
    /// Updates the node from its own items with a progress display. It returns true once the update
    /// call finishes.
    /// </summary>
    public bool UpdateWithProgress(string headerText, DataNodeBase dataNode)
    {
      if (string.IsNullOrEmpty(headerText))
        headerText = "Aktualizace polozky / polozek";

      LoadSaveUpdateProgress lsup = new LoadSaveUpdateProgress() { Owner = Owner };
      lsup.LoadSaveUpdate(LoadSaveUpdateProgress.EnumActionProcessed.Update, 
        dataNode, headerText, dataNode.Value.Name, dataNode.Items);

      return true;
    }

    /// <summary>
    /// Every single-device and array overload ends in the five-argument SaveWithProgressDevices,
    /// with null for any missing header or patient data.
    /// </summary>
    public bool SaveWithProgressDevice(DataValueInfoDevice dataValueInfoDevice) 
    {
      return SaveWithProgressDevice(dataValueInfoDevice, null, null, null, null);
    }
    public bool SaveWithProgressDevice(DataValueInfoDevice dataValueInfoDevice, string headerText)
    {
      return SaveWithProgressDevice(dataValueInfoDevice, headerText, null, null, null);
    }
    public bool SaveWithProgressDevice(DataValueInfoDevice dataValueInfoDevice, string headerText, string nameFirst, string nameLast, string ident)
    {
      return SaveWithProgressDevices(new DataValueInfoDevice[] { dataValueInfoDevice }, headerText, nameFirst, nameLast, ident);
    }
    public bool SaveWithProgressDevices(DataValueInfoDevice[] dataValueInfoDevices)
    {
      return SaveWithProgressDevices(dataValueInfoDevices, null, null, null, null);
    }


    public bool SaveWithProgressDevices(DataValueInfoDevice[] dataValueInfoDevices, string headerText)
    {
      return SaveWithProgressDevices(dataValueInfoDevices, headerText, null, null, null);
    }

    /// <summary>
    /// The patient is matched automatically only when both names are non-null. A match asks whether
    /// to use the first hit. No match asks whether to create the patient, using the viewer's
    /// current doctor. If the answer is No, the patient node stays null and the first save opens a
    /// selection.
    /// </summary>
    public bool SaveWithProgressDevices(DataValueInfoDevice[] dataValueInfoDevices, string headerText, string nameFirst, string nameLast, string ident)
    {
      DataNodeBase data2SaveDataNodePatient = null;
      //
      if (nameFirst != null && nameLast != null)
      {
        StorageDataValueInfo[] searchResult = GetPatients(nameFirst, nameLast, ident, true);
        if (searchResult != null && searchResult.Length != 0)
        {
          if (DlgLocal(headerText, 
            "Uložit automaticky pod tohoto pacienta!\n" +
            "'" + nameFirst + " " + nameLast + (string.IsNullOrWhiteSpace(ident) ? "" : "   /   " + ident) + "'" +
            "\n\n" +
            "Yes/Ano - Uložit automaticky\n" +
            "No/Ne - Uložím manuálně", 
            DlgSimpleText.EnumButtons.YesNo) == DlgSimpleText.EnumButtons.Yes)
          {
            data2SaveDataNodePatient = searchResult[0].value.dataNode;
          }
        }
        else
        {
          if (DlgLocal(headerText, 
            "Zatím není záznam pro tohoto pacienta!\n" +
            "'" + nameFirst + " " + nameLast + (string.IsNullOrWhiteSpace(ident) ? "" : "   /   " + ident) + "'" +
            "\n\n" +
            "Yes/Ano - Vytvořit záznam a uložit automaticky\n" +
            "No/Ne - Vytvořím záznam a uložím manuálně", 
            DlgSimpleText.EnumButtons.YesNo) == DlgSimpleText.EnumButtons.Yes)
          {
            data2SaveDataNodePatient = CreatePatient(nameFirst,nameLast,ident, ViewerDetails.DoctorActual);
          }
        }
      }
      //
      bool savedAll = true;
      // The patient node is passed by ref, so a patient chosen while saving the first device is
      // reused for the rest. If that selection is cancelled, the node stays null and the next
      // device asks again. A failure is reported and the loop goes on, so the result is false if
      // any device failed.
      foreach (DataValueInfoDevice dataValueInfoDevice in dataValueInfoDevices)
        if (!SaveWithProgress(headerText, ref data2SaveDataNodePatient, dataValueInfoDevice))
        {
          savedAll = false;
          DlgLocal(headerText, 
            "Data s názvem '" + dataValueInfoDevice.Name + "'\n" +
            "se nepodařilo uložit!",
            DlgSimpleText.EnumButtons.Ok);
        }

      return savedAll;
    }



    /// <summary>
    /// The short overloads default to a single device and the default header.
    /// </summary>
    public bool LoadWithProgressDevices(ref DataValueInfoDevice[] dataValueInfoDevices)
    {
      return LoadWithProgressDevices(ref dataValueInfoDevices, true, null);
    }

    public bool LoadWithProgressDevices(ref DataValueInfoDevice[] dataValueInfoDevices, bool onlyOne)
    {
      return LoadWithProgressDevices(ref dataValueInfoDevices, onlyOne, null);
    }

    /// <summary>
    /// onlyOne chooses between the one-device and many-device selection levels. Values that are not
    /// devices become null entries because of the "as" cast.
    /// </summary>
    public bool LoadWithProgressDevices(ref DataValueInfoDevice[] dataValueInfoDevices, bool onlyOne, string headerText)
    {
      StorageDataValueInfo[] storageDataValueInfos = null;
      //
      if (!LoadWithProgressAny(ref storageDataValueInfos, onlyOne ? Constants.EnumSelectLevelType.DeviceOne : Constants.EnumSelectLevelType.DeviceMany, headerText))
        return false;

      if (storageDataValueInfos == null || storageDataValueInfos.Length == 0)
        return false;

      List<DataValueInfoDevice> results = new List<DataValueInfoDevice>(); 
      foreach (StorageDataValueInfo sDataValInfo in storageDataValueInfos)
        results.Add(sDataValInfo.value.dataValue as DataValueInfoDevice);
      dataValueInfoDevices = results.ToArray();

      return true;
    }

    public bool LoadWithProgressAny(ref StorageDataValueInfo[] storageDataValueInfos, Constants.EnumSelectLevelType levelToSelect, string headerText)
    {
      return LoadWithProgress(headerText, levelToSelect,ref storageDataValueInfos);
    }

    /// <summary>
    /// Shows a modal text dialog owned by Owner and sized from it by SetDialogSizeToOwner. It
    /// returns the button the user pressed, and a blank header falls back to a fixed title.
    /// </summary>
    DlgSimpleText.EnumButtons DlgLocal(string textHeader, string textMain,
      DlgSimpleText.EnumButtons buttons = DlgSimpleText.EnumButtons.YesNo)
    {
      EvtaDor.DialogsSimple.DlgSimpleText dlg = new EvtaDor.DialogsSimple.DlgSimpleText()
      {
        TextDialog = ((!string.IsNullOrWhiteSpace(textHeader) ? textHeader : "Ukládání dat")),
        TextMain = textMain,
        Buttons = buttons,
        Owner = Owner
      };

      Utils01.SetDialogSizeToOwner(Owner, dlg.DlgWindow, 50, 50, Utils01.EnumToWhat.Small);

      dlg.ShowDialog();
      //
      return dlg.Result;
    }

    /// <summary>
    /// Returns "---" when no patient is current or when reading the Basic group throws.
    /// </summary>
    public string GetActualPatientName()
    {
      if (actualPatientDataValue == null)
        return "---";

      try
      {
        InfoGroup iG = actualPatientDataValue.InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic);
        return iG.GetNameFirst() + " " + iG.GetNameLast();
      }
      catch
      {
        return "---";

      }
    }


    public void BackUp(string backupDirectory)
    {
    }
    public void Restore(string backupDirectory)
    {
    }

    /// <summary>
    /// A missing directory falls back to the last export folder from the export setup. The user
    /// picks one device, and its node goes to ExportExternal, whose result is returned.
    /// </summary>
    public bool Export(string headerText, string directory)
    {
      if (string.IsNullOrEmpty(directory))
        directory = setupExportImport.Items.lastExportDir;
      if (string.IsNullOrEmpty(directory))
        directory = setupExportImport.Items.lastExportDir;

      if (string.IsNullOrEmpty(headerText))
        headerText = "Export polozky / polozek";

      // 1) Pick one
      StorageDataValueInfo[] storageDataValueInfos = null;
      if (!ViewerDetails.SelectItems(headerText, Constants.EnumSelectLevelType.DeviceOne, ref storageDataValueInfos))
        return false;

      DataNodeBase dataNodeBase = storageDataValueInfos[0].value.dataNode;

      // 2) Do export.
      return ExportExternal(headerText, dataNodeBase, ref directory, null);
    }
    public bool ExportExternal(string headerText, DataNodeBase dataNodeBase, ref string directory, string name)
    {
      return false;
    }
    /// <summary>
    /// Hands this storage and the export setup to ExportImport.Export.ToTarget.
    /// </summary>
    public void Export()
    {
      ExportImport.Export.ToTarget(this, string.Empty, SetupExportImport);
    }
    /// <summary>
    /// A missing directory falls back to the last import folder. The node filled by ImportExternal
    /// is saved as a device with a null patient, so the user chooses the patient.
    /// </summary>
    public bool Import(string headerText, string directory)
    {
      if (string.IsNullOrEmpty(directory))
        directory = setupExportImport.Items.lastImportDir;
      if (string.IsNullOrEmpty(directory))
        directory = setupExportImport.Items.lastImportDir;

      // 1) Take
      DataNodeBase dataNodeBase = null;
      if (!ImportExternal(headerText, directory, ref dataNodeBase))
        return false;

      // 2) Do save
      DataValueInfoDevice dataValueInfoDevice = dataNodeBase.Value as DataValueInfoDevice;
      return SaveWithProgress(headerText, null, dataValueInfoDevice);
    }
    public bool ImportExternal(string headerText, string directory, ref DataNodeBase dataNodeBase)
    {
      return false;
    }


    #region Interface IEnumerable

    /// <summary>
    /// Flags, so LoadData is tested with a bitwise AND in SearchByLINQ.
    /// </summary>
    [Flags]
    public enum EnumSearchByLINQParams { None = 0, LoadData = 1 }
    public enum EnumSearchLINQOutputType { StorageDataValueInfo, DataValueExtBase }

    /// <summary>
    /// Created on the first enumeration and reused by later ones.
    /// </summary>
    IUseProgressActivity iProgressActivity = null;

    /// <summary>
    /// Used as a stack: ExpandNode inserts children at the front, so the walk is depth-first
    /// pre-order in child order.
    /// </summary>
    List<DataNodeBase> searchLINQOpenNodes = null;
    /// <summary>
    /// Counts every node taken off the stack. It is reset only at the end of a walk whose last flag
    /// is true, so chained searches show a running total.
    /// </summary>
    int searchLINQNodesCount = 0;
    DataNodeBase.EnumType searchLINQNodeTypeHigh = DataNodeBase.EnumType.Patient;
    DataNodeBase.EnumType searchLINQNodeTypeLow = DataNodeBase.EnumType.Device;
    DataNodeBase searchLINQDataNodeStart = null;
    EnumSearchLINQOutputType searchLINQOutputType = EnumSearchLINQOutputType.StorageDataValueInfo;
    bool searchLINQLast = true;

    /// <summary>
    /// An iterator, so this body runs step by step as the caller pulls items. It starts at
    /// searchLINQDataNodeStart. It yields each node whose type lies from the High to the Low level,
    /// and it expands nodes above the Low level. DataMain nodes are neither yielded nor expanded.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
      if (iProgressActivity == null)
        iProgressActivity = new UseProgressActivity(Owner, "Prohledavani uloziste", "Pocet prohledanych polozek", true);
      if (searchLINQOpenNodes == null)
        searchLINQOpenNodes = new List<DataNodeBase>();
      else
        searchLINQOpenNodes.Clear();

      searchLINQOpenNodes.Insert(0, searchLINQDataNodeStart);
      if (iProgressActivity != null)
        iProgressActivity.Items(0);
      if (iProgressActivity != null)
        iProgressActivity.Start();

      while (searchLINQOpenNodes.Count > 0)
      {
        searchLINQNodesCount++;
        // The progress dialog's stop signal ends the walk early, and the remaining open nodes are
        // skipped.
        if (iProgressActivity != null && iProgressActivity.StopSignal)
          break;

        DataNodeBase dataNodeX = searchLINQOpenNodes[0]; searchLINQOpenNodes.RemoveAt(0);
        if (iProgressActivity != null)
          iProgressActivity.ItemActual((uint)searchLINQNodesCount);

        // Type comparisons rely on the enum order. With High and Low both set to Patient, patients
        // are yielded and are not expanded, because Type < Low is false for them, so the walk
        // stops at patient depth.
        if (dataNodeX.Type != DataNodeBase.EnumType.DataMain && dataNodeX.Type >= searchLINQNodeTypeHigh && dataNodeX.Type <= searchLINQNodeTypeLow)
        {
          switch (searchLINQOutputType)
          {
            case EnumSearchLINQOutputType.StorageDataValueInfo:
              // Records the node, then climbs the parents to the root and adds each ancestor.
              // GetPathNodeType later finds ancestors by type in this path.
              StorageDataValueInfo sDataValInfo = new StorageDataValueInfo(dataNodeX.Value, dataNodeX);
              DataNodeBase dataNodeActual = dataNodeX;
              while (dataNodeActual.Parent != null)
              {
                dataNodeActual = dataNodeActual.Parent;
                sDataValInfo.AddPath(new StorageDataValue(dataNodeActual.Value, dataNodeActual));
              }
              yield return sDataValInfo;
              break;
            // This output type yields nothing, so a walk set to it returns no items.
            case EnumSearchLINQOutputType.DataValueExtBase:
            default:
              break;
          }

        }

        if (dataNodeX.Type != DataNodeBase.EnumType.DataMain && dataNodeX.Type < searchLINQNodeTypeLow)
          ExpandNode(dataNodeX);
      }

      // Runs only when the loop ends, either by exhausting the nodes or by the stop signal. With
      // last false, the progress stays visible and the count carries over to the next search.
      if(searchLINQLast)
      {
        if (iProgressActivity != null)
          iProgressActivity.Hide();
        searchLINQNodesCount = 0;
      }
    }

    private void ExpandNode(DataNodeBase dataNodeBase)
    {
      DataNodeBase[] dataNodeBaseChildren = dataNodeBase.GetChildren();
      searchLINQOpenNodes.InsertRange(0, dataNodeBaseChildren);
    }

    /// <summary>
    /// A single level sets High and Low to the same type, so only nodes of that type are yielded.
    /// </summary>
    public StorageMain SetLINQParams(DataNodeBase dataNodeMain, DataNodeBase.EnumType nodeType, bool last)
    {
      return SetLINQParams(dataNodeMain, nodeType, nodeType, last);
    }
    /// <summary>
    /// Returns this so a query can enumerate straight after the call. It resets the output type, so
    /// SetLINQOutput must be called afterwards to change it.
    /// </summary>
    public StorageMain SetLINQParams(DataNodeBase dataNodeMain, DataNodeBase.EnumType nodeTypeHigh, DataNodeBase.EnumType nodeTypeLow, bool last)
    {
      searchLINQNodeTypeHigh = nodeTypeHigh;
      searchLINQNodeTypeLow = nodeTypeLow;
      searchLINQDataNodeStart = dataNodeMain;
      searchLINQOutputType = EnumSearchLINQOutputType.StorageDataValueInfo;
      //
      searchLINQLast = last;
      //
      return this;
    }
    public StorageMain SetLINQOutput(EnumSearchLINQOutputType outputType)
    {
      searchLINQOutputType = outputType;
      return this;
    }

    public StorageDataValueInfo[] SearchByLINQ(DataNodeBase dataNodeMain, DataNodeBase.EnumType nodeType, Dictionary<DataNodeBase.EnumType, string> dataTypesAndNames, EnumSearchByLINQParams param)
    {
      return SearchByLINQ(dataNodeMain, nodeType,dataTypesAndNames,true,param);
    }


    /// <summary>
    /// Collects the matches of the walk that pass MyWherePredicate. With LoadData set, each match
    /// is loaded and its dataValue is refreshed from the node.
    /// </summary>
    public StorageDataValueInfo[] SearchByLINQ(DataNodeBase dataNodeMain, DataNodeBase.EnumType nodeType, Dictionary<DataNodeBase.EnumType, string> dataTypesAndNames, bool last, EnumSearchByLINQParams param)
    {
      List<StorageDataValueInfo> sDVIs = new List<StorageDataValueInfo>();
      //
      foreach (StorageDataValueInfo sDVI in
        from c in SetLINQParams(dataNodeMain, nodeType, last).OfType<StorageDataValueInfo>()
        where MyWherePredicate(c, dataTypesAndNames)
        select c)
        {
          if ((param & (EnumSearchByLINQParams.LoadData)) != 0)
          {
            sDVI.value.dataNode.Load();
            sDVI.value.dataValue = sDVI.value.dataNode.Value;
          }
          sDVIs.Add(sDVI);
        }

      return sDVIs.ToArray();
    }

    /// <summary>
    /// Each key names a level that must be the item itself or an ancestor, whose value name must
    /// equal the mapped string. For example, {Patient: "X Y"} keeps only items under a patient
    /// named "X Y". A null or empty map keeps everything, and any exception, such as a missing
    /// level, rejects the item.
    /// </summary>
    public bool MyWherePredicate(StorageDataValueInfo c, Dictionary<DataNodeBase.EnumType, string> dataTypesAndNames)
    {
      if (dataTypesAndNames == null || dataTypesAndNames.Count == 0)
        return true;

      try
      {
        DataNodeBase dataNode = null;
        foreach (DataNodeBase.EnumType type in dataTypesAndNames.Keys)
        {
          if (c.value.dataNode.Type == type)
            dataNode = c.value.dataNode;
          else
            dataNode = c.GetPathNodeType(type).dataNode;
          if (dataNode.Value.Name != dataTypesAndNames[type])
            return false;
        }

        return true;
      }
      catch
      {
        return false;
      }
    }



    #endregion Interface IEnumerable
  }
}
