/*
 * Acts as the entry point to a profile-based store of data nodes: patients, visits beneath them,
 * measures beneath those, and device data. Setting ProfileName picks a profile and loads its setup
 * files. It then takes a root node from a per-profile cache or builds a new one, and passes that
 * root to any viewers already created. Selection, load and save methods open ViewerDetails dialogs
 * and run a LoadSaveUpdateProgress helper; a save walks down from a patient node to a measure node
 * and adds a new child there. The class can also be enumerated: SetLINQParams stores search state
 * that GetEnumerator reads during a depth-first walk, and SearchByLINQ filters the results.
 * TotalPath must be set before ProfileName, because the setter passes it to Path.Combine.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Media;

using System.IO;
using System.Xml;

using XElement = System.Xml.Linq.XElement;
using XAttribute = System.Xml.Linq.XAttribute;

using XUtils.Dialogs;
using XUtils.Setup;
using XUtils.Xml;
using XUtils.DirsAndFiles;
using EvtaDor.DialogsSimple;

using XUtilsColors = XUtils.Colors.Colors;
using XUtilsUniStoreDlgs01 = XUtilsUniStore.Dlgs01;

using UniversalDataV3;
using UniversalDataV3.Values;
using UniversalDataV3.ValuesInfos;
using UniversalDataV3.ValuesSimple;
using UniversalDataV3.ValuesDicts;
using UniversalDataV3.InfGroups;
using UniversalDataV3.Items;
using UniversalDataV3.Node;
using UniversalDataV3.NodeMemory;

using UniversalStorageXml;
using UniversalXmlV3.Node;

namespace UniversalStorageV3.Main
{
/// <summary>
/// Implements only the non-generic IEnumerable, so callers use OfType&lt;StorageDataValueInfo&gt;()
/// to get LINQ over the search walk. All walk state lives in instance fields, so starting a new
/// enumeration clears the open-node list that any other enumeration of the same instance is still
/// using.
/// </summary>
public class StorageMain : IEnumerable
{
    /// <summary>
    /// Its FilePath is assigned only in the ProfileName setter. Until a profile has been chosen the
    /// path stays empty, and SetupSave takes that as the sign that nothing has been loaded.
    /// </summary>
    readonly SetupWrapper<SetupGlobal> setupGlobal = new SetupWrapper<SetupGlobal>(true)
    {
        FileName = "StorageSetupGlobal",
        LocationType = XUtils.DirsAndFiles.SpecialDirs.EnumLocationType.AppDataBase };
    public SetupGlobal SetupGlobal { get { return setupGlobal.Items; } }


    /// <summary>
    /// Gets the same FilePath as setupGlobal in the ProfileName setter but a different FileName, so
    /// both setup files sit in the same profile folder.
    /// </summary>
    readonly SetupWrapper<SetupExport> setupExportImport = new SetupWrapper<SetupExport>(true)
    {
        FileName = "StorageSetupExport",
        LocationType = XUtils.DirsAndFiles.SpecialDirs.EnumLocationType.AppDataBase };
    public SetupExport SetupExportImport { get { return setupExportImport.Items; } }

    public void SetupSave()
    {
        // Only setupGlobal's path is checked. The two wrappers always receive their paths in the
        // same statement, so one check covers both saves.
        if (!string.IsNullOrEmpty(this.setupGlobal.FilePath))
        {
            setupGlobal.Save();
            setupExportImport.Save();
        }
    }


    public StorageMain() { }


    /// <summary>
    /// Write-only. The value is read only when Configure first builds MainWindow, so a change has
    /// no effect on a window that is already open.
    /// </summary>
    public MainWindow.EnumLockItem LockItems { set { this.lockItems = value; } }

    /// <summary>
    /// Default flags that are passed to MainWindow when no caller sets LockItems.
    /// </summary>
    MainWindow.EnumLockItem lockItems =
        MainWindow.EnumLockItem.MainLocation |
        MainWindow.EnumLockItem.XmlMainNodeType;

    /// <summary>
    /// Root of the current profile's node tree. It is null until ProfileName is first set, and it
    /// is the same object that is stored in profileName2dataNodeRoot.
    /// </summary>
    DataNodeBase dataNodeRoot = null;

    UniversalStorageV3.Viewer.ViewerDetails viewerDetails = null;
    UniversalStorageV3.Viewer.ViewerTree viewerTree = null;

    /// <summary>
    /// No code here changes maxLevel, so the viewer always receives UnKnown as its MaxLevel.
    /// </summary>
    DataNodeBase.EnumType maxLevel = DataNodeBase.EnumType.UnKnown;
    DataNodeBase.EnumType minLevel = DataNodeBase.EnumType.UnKnown;
    string deviceName = string.Empty;

    public void Open() { }
    public void Close() { }

    public void Browse()
    {
        // Goes through the ViewerDetails property, so the viewer is created on first use with the
        // current root, levels, device and profile.
        this.ViewerDetails.Browse(string.Empty);
    }

    public void Configure()
    {
        // The window is built once and reused. Its Closing handler clears the reference, so the
        // next call builds a fresh window with the current lockItems and profile name in the
        // title.
        if (this.MainWindow == null)
        {
            this.MainWindow = new MainWindow(this, this.lockItems);
            this.MainWindow.Title = "UniversalStorage - Configuration [Profile: " + this.ProfileName + "]";
            this.MainWindow.Closing += (_sender, _e) => { this.MainWindow = null; };

        }
        this.MainWindow.ShowDialog();
    }

    /// <summary>
    /// Caches one root node per profile name, using the default case-sensitive comparison.
    /// Switching back to a profile returns the same in-memory root instead of building a new
    /// DataNodeXmlRoot.
    /// </summary>
    Dictionary<string, DataNodeBase> profileName2dataNodeRoot = new Dictionary<string, DataNodeBase>();
    string profileName = string.Empty;
    /// <summary>
    /// Static, so every StorageMain instance shares it. It is loaded only once, from the first
    /// dirBase passed to GetLastProfileName.
    /// </summary>
    public static SetupWrapper<SetupLastUsedProfile> setupLastUsedProfile = new SetupWrapper<SetupLastUsedProfile>(true)
    {
        LocationType = XUtils.DirsAndFiles.SpecialDirs.EnumLocationType.AppDataBase, FileName = "LastUsedProfile", FileExtension = "xml" };

    public string TotalPath { get; set; }
    public string ProfileName
    {
        get { return this.profileName; }
        // The steps must run in this order. First the name is resolved, which may show a dialog.
        // Then both setup wrappers are pointed at Profiles/<name> and loaded, because the database
        // directory and version read below come from setupGlobal. Finally the root is taken from
        // the cache or built. Example: TotalPath "C:\App" and name "Lab" give the setup path
        // C:\App\Profiles\Lab.
        set{
            this.profileName = CheckProfileName(TotalPath, value);
            this.setupGlobal.FilePath = this.setupExportImport.FilePath = Path.Combine(TotalPath, "Profiles", this.profileName);
            this.setupGlobal.LoadOrCreate();
            this.setupExportImport.LoadOrCreate();
            if (this.profileName2dataNodeRoot.ContainsKey(this.profileName))
            {
                this.dataNodeRoot = this.profileName2dataNodeRoot[this.profileName];
            }
            else
            {
                // The database directory is chosen in three steps. It defaults to
                // TotalPath\DefaultDB, a non-blank xmlDatabaseDir replaces it, and
                // xmlDefaultSubDir then appends a subfolder. Example: xmlDatabaseDir "D:\Data"
                // with xmlDefaultSubDir true gives D:\Data\UniversalStotage.
                string dataBaseDir = Path.Combine(TotalPath, "DefaultDB");
                if (!string.IsNullOrWhiteSpace(this.setupGlobal.Items.xmlDatabaseDir))
                {
                    dataBaseDir = this.setupGlobal.Items.xmlDatabaseDir;
                }
                if (this.setupGlobal.Items.xmlDefaultSubDir)
                {
                    dataBaseDir = Path.Combine(dataBaseDir, "UniversalStotage");
                }
                // Only the Version3 case builds a root node, here a DataNodeXmlRoot over the
                // chosen directory.
                switch (this.setupGlobal.Items.version)
                {
                    case Constants.EnumStorageVersion.Version3:
                        this.dataNodeRoot = new DataNodeXmlRoot(dataBaseDir);
                        break;
                }
                this.profileName2dataNodeRoot.Add(this.profileName, this.dataNodeRoot);
            }
            // Viewers that already exist are given the new root and settings so they do not keep
            // showing the previous profile. A color name that ColorConverter cannot parse makes
            // ConvertFromString throw.
            if (this.viewerDetails != null)
            {
                this.viewerDetails.DataNodeRoot = this.dataNodeRoot;
                this.viewerDetails.ColorForSelection = (Color)ColorConverter.ConvertFromString(this.SetupGlobal.colorForSelectName);
                this.viewerDetails.ProfileName = this.profileName;
            }
            if (this.viewerTree != null)
            {
                this.viewerTree.DataNodeRoot = this.dataNodeRoot;
            }
                
        }
    }

    /// <summary>
    /// A non-blank name is stored as the last used profile, saved only when it differs, and
    /// returned unchanged. A blank name falls back to the stored last name, then to "Default". If
    /// askForNameOfProfile is set, the user is then offered that name in a combo box.
    /// </summary>
    internal string CheckProfileName(string dirBase, string profileName)
    {
        if (!string.IsNullOrWhiteSpace(profileName))
        {
            if (GetLastProfileName(dirBase) != profileName)
            {
                setupLastUsedProfile.Items.lastUsedNameOfProfile = profileName;
                setupLastUsedProfile.Save();
            }

            return profileName;
        }

        profileName = GetLastProfileName(dirBase);
        if (string.IsNullOrWhiteSpace(profileName))
        {
            profileName = "Default";
        }
        if (setupLastUsedProfile.Items.askForNameOfProfile)
        {
            string[] profiles = GetAllProfilesNames(dirBase);

            DlgSimpleComboBox dlg = new DlgSimpleComboBox() { TextHeader = "Vyber profilu / konfigurace uloziste", TextLabel = "Existujici profily / konfigurace" };
            // DropDown style makes the combo box editable, so the user can type a profile name
            // that is not in the list.
            dlg.Style = System.Windows.Forms.ComboBoxStyle.DropDown;
            dlg.ComboBoxValues = profiles.ToArray();
            dlg.ComboBoxValueAsString = profileName;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                // Declining the dialog asks WPF to shut down the application.
                System.Windows.Application.Current.Shutdown();
            }
            profileName = dlg.ComboBoxValueAsString;

            if (string.IsNullOrWhiteSpace(profileName))
            {
                profileName = "Default";
            }
            if (setupLastUsedProfile.Items.lastUsedNameOfProfile != profileName)
            {
                setupLastUsedProfile.Items.lastUsedNameOfProfile = profileName;
                setupLastUsedProfile.Save();
            }

            // A newly typed name gets its folder under Profiles. "Default" is always in the list
            // from GetAllProfilesNames, so its folder is never created here.
            if (!profiles.Contains(profileName))
            {
                System.IO.Directory.CreateDirectory(Path.Combine(dirBase, "Profiles", profileName));
            }
        }

        return profileName;
    }

    /// <summary>
    /// Creates the Profiles folder if needed and returns the names of its subfolders.
    /// GetFileNameWithoutExtension drops anything after the last dot, so a folder "a.b" is listed
    /// as "a". "Default" is put first in the list whenever no folder has that name.
    /// </summary>
    public static string[] GetAllProfilesNames(string dirBase)
    {
        List<string> profiles = new List<string>();
        Dirs.CreateIfNotExist(dirBase, "Profiles");
        foreach (string path in System.IO.Directory.GetDirectories(Path.Combine(dirBase, "Profiles")))
        {
            profiles.Add(Path.GetFileNameWithoutExtension(path));
        }
        if (!profiles.Contains("Default"))
        {
            profiles.Insert(0, "Default");
        }
        return profiles.ToArray();
    }

    public static string GetLastProfileName(string dirBase)
    {
        // The static wrapper loads only once. Later calls with another dirBase return the value
        // already loaded.
        if (!setupLastUsedProfile.IsLoaded)
        {
            setupLastUsedProfile.FilePath = Path.Combine(dirBase, "Profiles");
            setupLastUsedProfile.LoadOrCreate();
        }
        return setupLastUsedProfile.Items.lastUsedNameOfProfile;
    }

    /// <summary>
    /// Stored here and forwarded only if the viewer exists. Otherwise the ViewerDetails getter
    /// applies the stored value when it builds the viewer.
    /// </summary>
    public string DeviceName
    {
        get { return this.deviceName; }
        set
        {
            deviceName = value;
            if (this.viewerDetails != null)
            {
                this.ViewerDetails.DeviceName = value;
            }
        }
    }

    public DataNodeBase.EnumType MinLevel
    {
        get { return minLevel; }
        set
        {
            minLevel = value;
            if (this.viewerDetails != null)
            {
                this.ViewerDetails.MinLevel = value;
            }
        }
    }

    public string DoctorActual
    {
        // Goes through the ViewerDetails property, so setting a doctor creates the viewer if it
        // does not exist yet.
        set { this.ViewerDetails.DoctorActual = value; }
    }

    public DataNodeBase DataNodeRoot { get { return this.dataNodeRoot; } }

    public MainWindow MainWindow { get; set; }

    /// <summary>
    /// Built lazily, copying the fields that hold the current state. Values set on this class
    /// before the first access are therefore not lost, and later changes reach the viewer through
    /// the setters above.
    /// </summary>
    public UniversalStorageV3.Viewer.ViewerDetails ViewerDetails
    {
        get
        {
            if (this.viewerDetails == null)
            {
                this.viewerDetails = new UniversalStorageV3.Viewer.ViewerDetails();
                this.viewerDetails.DataNodeRoot = this.DataNodeRoot;
                this.viewerDetails.ColorForSelection = (Color)ColorConverter.ConvertFromString(this.SetupGlobal.colorForSelectName);
                this.viewerDetails.MaxLevel = this.maxLevel;
                this.viewerDetails.MinLevel = this.minLevel;
                this.viewerDetails.DeviceName = this.deviceName;
                this.viewerDetails.ProfileName = this.ProfileName;
            }
            return this.viewerDetails;
        }
    }


    public void ShowTreeStructure()
    {
        // Built once. Later profile switches update its root in the ProfileName setter.
        if (this.viewerTree == null)
        {
            this.viewerTree = new UniversalStorageV3.Viewer.ViewerTree();
            this.viewerTree.DataNodeRoot = this.DataNodeRoot;
        }
        this.viewerTree.ShowStructure();
    }

    public void Graph()
    {
        UniversalStorageV3.Graphs.GraphSimple graphSimple = new UniversalStorageV3.Graphs.GraphSimple();
        graphSimple.Simple(this, string.Empty);
    }

    public Window Owner { get; set; }

    /// <summary>
    /// Current patient, set by SelectPatient, SelectData and by SaveWithProgress when the user
    /// picks a patient. SaveToActualPatient and GetActualPatientName read it.
    /// </summary>
    public UniversalDataV3.StorageDataValueInfo actualPatientStorageInfo = null;
    public DataValueInfoPatient actualPatientDataValue = null;
    public void SelectPatient()
    {
        // Raises MinLevel to Patient only for this dialog. The finally block puts the old level
        // back even if the selection throws.
        DataNodeBase.EnumType bmt = this.MinLevel;
        this.MinLevel = DataNodeBase.EnumType.Patient;
        try
        {
            StorageDataValueInfo[] storageDataValueInfos = null;

            UniversalStorageV3.Viewer.ViewerDetails viewerUI = this.ViewerDetails;
            viewerUI.Owner = this.Owner;
            if (viewerUI.SelectItems(null, Constants.EnumSelectLevelType.PatientOne, ref storageDataValueInfos))
            {
                // PatientOne selection is assumed to return at least one item, and that item's
                // value must be a DataValueInfoPatient, or the cast throws.
                actualPatientStorageInfo = storageDataValueInfos[0];
                actualPatientDataValue = (DataValueInfoPatient)actualPatientStorageInfo.value.dataValue;
            }
        }
        finally
        {
            this.MinLevel = bmt;
        }
    }

    public UniversalDataV3.ValuesInfos.DataValueInfoDevice[] SelectData(string infoText = null, bool multiple = false)
    {
        UniversalStorageV3.Viewer.ViewerDetails viewerUI = this.ViewerDetails;
        viewerUI.Owner = this.Owner;
        UniversalDataV3.StorageDataValueInfo[] storageDataValueInfos = null;
        // DeviceOne or DeviceMany is chosen by the multiple flag. The patient is taken from the
        // Patient-level node on the first item's path.
        if (viewerUI.SelectItems(infoText, !multiple ? Constants.EnumSelectLevelType.DeviceOne : Constants.EnumSelectLevelType.DeviceMany, ref storageDataValueInfos))
        {
            List<UniversalDataV3.ValuesInfos.DataValueInfoDevice> dataValueInfoDevices = new List<UniversalDataV3.ValuesInfos.DataValueInfoDevice>();
            var pn = storageDataValueInfos[0].GetPathNodeType(DataNodeBase.EnumType.Patient);
            this.actualPatientStorageInfo = new UniversalDataV3.StorageDataValueInfo(pn);
            try
            {
                // If the Patient-level value is not a DataValueInfoPatient, a message is shown and
                // null returned. actualPatientStorageInfo has already been replaced by then.
                this.actualPatientDataValue = (UniversalDataV3.ValuesInfos.DataValueInfoPatient)this.actualPatientStorageInfo.value.dataValue;
            }
            catch
            {
                MessageBox.Show("Byl vybrán nesprávný typ / formát dat.", "!!! Nespravný výběr dat");
                return null;
            }
            foreach (UniversalDataV3.StorageDataValueInfo sdv in storageDataValueInfos)
            {
                // Each selected item is loaded before its value is cast, so the returned device
                // values hold their loaded data.
                sdv.Load();
                dataValueInfoDevices.Add((UniversalDataV3.ValuesInfos.DataValueInfoDevice)sdv.value.dataValue);
            }
            return dataValueInfoDevices.ToArray();
        }
        return null;
    }

    public bool SaveToActualPatient(DataValueInfoDevice device, string infoText = null)
    {
        // With a known patient node, the data is saved straight away. Otherwise the user is asked
        // first, and only Yes goes on, passing null so that SaveWithProgress opens the patient
        // picker. No or Cancel returns false without saving.
        if (this.actualPatientStorageInfo != null && this.actualPatientStorageInfo.value != null)
        {
            return SaveWithProgress(infoText, this.actualPatientStorageInfo.value.dataNode, device);
        }
        else
        {
            if (DlgLocal(infoText, "Dosud nebyl vybran pacient pro ulození dat!\nData tedy zatím nejsou uložena!\n\nAno - Nyní vybrat pacienta a data uložit\nNe - Data nyni neukladat (možná později)") == EvtaDor.DialogsSimple.DlgSimpleText.EnumButtons.Yes)
            {
                return SaveWithProgress(infoText, null, device);
            }
        }
        return false;
    }

    public DataNodeBase CreatePatient(string nameFirst, string nameLast)
    {
        return CreatePatient(nameFirst, nameLast, string.Empty);
    }

    /// <summary>
    /// Builds a patient value stamped with DateTime.Now and a Basic info group holding the first
    /// and last names, then hands it to the overload that adds the doctor and the nodes.
    /// </summary>
    public DataNodeBase CreatePatient(string nameFirst, string nameLast, string nameDoctor)
    {
        DataValueInfoPatient infoPatient = new DataValueInfoPatient("Patient") { DateTime = DateTime.Now };
        var infgrBase = infoPatient.InfoGroups.Add(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.Basic);
        infgrBase.Items.GetOrCreate<DataValuePrimitiveString>(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.BasicItems.NameFirst).Value = nameFirst;
        infgrBase.Items.GetOrCreate<DataValuePrimitiveString>(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.BasicItems.NameLast).Value = nameLast;

        return CreatePatient(infoPatient, nameDoctor);
    }

    public DataNodeBase CreatePatient(DataValueInfoPatient infoPatient, string nameDoctor)
    {
        // The doctor is stored as a one-element string list under the Doctor info group. An empty
        // nameDoctor still adds a list with one empty string.
        var infgrDoc = infoPatient.InfoGroups.Add(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.Doctor);
        infgrDoc.Items.Add(new DataValueListString(
            UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.DoctorItems.Names,
            new string[] { nameDoctor }));

        // Adds the patient under the current root, then one Visit below it and one Measure below
        // that. The Measure node is returned, not the patient. SaveWithProgress's downward loop
        // therefore stops at once when it is handed this node.
        DataNodeBase nodePatient = DataNodeRoot.AddChild(infoPatient);
        
        DataNodeBase dataNodeVisit = null, dataNodeMeasure = null;
        dataNodeVisit = nodePatient.AddChild(new DataValueInfoVisit("Visit"));
        dataNodeMeasure = dataNodeVisit.AddChild(new DataValueInfoMeasure("Measure"));
        
        return dataNodeMeasure;
    }

    public StorageDataValueInfo[] GetPatients(string nameFirstIn, string nameLastIn, bool onlyFirst)
    {
        // Collects every Patient node under the root without loading data. An empty result returns
        // null rather than an empty array.
        StorageDataValueInfo[] sdvi = SearchByLINQ(DataNodeRoot, DataNodeBase.EnumType.Patient, null, EnumSearchByLINQParams.None);
        if (sdvi == null || sdvi.Length == 0) return null;

        List<StorageDataValueInfo> sdviL = new List<StorageDataValueInfo>();
        foreach (var pn in sdvi)
        {
            DataValueInfoPatient dataExt = (DataValueInfoPatient)pn.value.dataValue;
            var infoGroupBase = dataExt.InfoGroups.GetOrCreate(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.Basic);
            string nameFirst = UniversalDataV3.Opravy.GetNameFirst(infoGroupBase);
            string nameLast = UniversalDataV3.Opravy.GetNameLast(infoGroupBase);
                
            // A null or empty filter name matches anything; otherwise names must be exactly equal,
            // case included. Example: ("Jan", null) matches every patient whose first name is
            // "Jan". onlyFirst stops at the first match.
            if ((string.IsNullOrEmpty(nameFirstIn) || nameFirst == nameFirstIn) &&
                (string.IsNullOrEmpty(nameLastIn) || nameLast == nameLastIn))
            {
                sdviL.Add(pn);
                if (onlyFirst) break;
            }
            
        }
        // Returns null, not an empty array, when no patient matches.
        if (sdviL.Count == 0) return null;
        return sdviL.ToArray();
    }




    public bool LoadWithProgress(string headerText, Constants.EnumSelectLevelType levelToSelect,
        ref UniversalDataV3.StorageDataValueInfo[] storageDataValueInfos)
    {
        UniversalStorageV3.Viewer.ViewerDetails viewerUI = this.ViewerDetails;
        if(string.IsNullOrEmpty(headerText)) headerText = "Nacteni polozky / polozek";
        viewerUI.Owner = Owner;
        // If the user cancels the selection dialog, nothing is loaded and false is returned.
        if (!viewerUI.SelectItems(headerText, levelToSelect, ref storageDataValueInfos)) return false;

        UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress lsu = new UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress();

        foreach (var sdv in storageDataValueInfos)
        {
            // Only nodes whose value is an info item are read through the progress helper. For
            // every node, dataValue is then reset to the node's Value so callers see the loaded
            // object.
            if (sdv.value.dataNode.Value.IsInfoItem)
            {
                lsu.LoadSaveUpdate(UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress.EnumActionProcessed.Load, sdv.value.dataNode, headerText, sdv.value.dataValue.Name, sdv.value.dataNode.Items);
            }
            sdv.value.dataValue = sdv.value.dataNode.Value;
        }

        if (storageDataValueInfos == null || storageDataValueInfos.Length == 0) return false;
        return true;
    }

    public bool SaveWithProgress(string headerText, DataNodeBase dataNodePatient, DataValueInfoDevice device)
    {
        return SaveWithProgress(headerText, ref dataNodePatient, device);
    }

    public bool SaveWithProgress(string headerText, ref DataNodeBase dataNodePatient, DataValueInfoDevice device)
    {
        // When no patient node is given, the user picks one. The choice is written back through
        // the ref parameter and becomes the current patient, so a batch save in
        // SaveWithProgressDevices asks only once.
        if (dataNodePatient == null)
        {
            StorageDataValueInfo[] node = null;
            UniversalStorageV3.Viewer.ViewerDetails viewerUI = this.ViewerDetails;
            viewerUI.Owner = this.Owner;
            if (!viewerUI.SelectItems(headerText, Constants.EnumSelectLevelType.PatientOne, ref node))
            {
                return false;
            }
            dataNodePatient = node[0].value.dataNode;
            this.actualPatientStorageInfo = node[0];
            this.actualPatientDataValue = (DataValueInfoPatient)node[0].value.dataValue;
        }

        UniversalDataV3.Node.DataNodeBase dataNodeSave = dataNodePatient;
        // Goes down through each first child until it reaches a Measure node: patient, then its
        // first visit, then that visit's first measure. A node without children on this path
        // throws because [0] is out of range.
        for (; dataNodeSave.Value.DataType != UniversalDataV3.EnumDataType.Measure;)
        {
            dataNodeSave = dataNodeSave.GetChildren()[0];
        }
        // A new Loaded child is created under the measure node and given the device value.
        // DataNodeMemory wraps the same device so that its Items can be written by the save.
        dataNodeSave = dataNodeSave.CreateChild(UniversalDataV3.Node.DataNodeBase.EnumAddChildType.Loaded);
        dataNodeSave.Value = device;

        DataNodeMemory dataNodeMemory = new DataNodeMemory(device);
        // Lets the user attach a comment to the device before it is saved; the dialog is sized by
        // width.
        XUtilsUniStoreDlgs01.CommentToInfoItem(this.Owner, EvtaDor.DialogsSimple.Utils01.EnumToWhat.Width, device, XUtilsUniStoreDlgs01.EnumDlgToWhat.CommentSaveData);
        UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress lsu = new UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress() { Owner = this.Owner };
        lsu.LoadSaveUpdate(UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress.EnumActionProcessed.Save, dataNodeSave, headerText, dataNodeSave.Value.Name, dataNodeMemory.Items); 

        return true;
    }

    /// <summary>
    /// Writes the node's existing Items back through the progress helper with the Update action. A
    /// null or empty header gets a default text.
    /// </summary>
    public bool UpdateWithProgress(string headerText, DataNodeBase dataNode)
    {
        if (string.IsNullOrEmpty(headerText)) headerText = "Aktualizace polozky / polozek";
        UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress lsu = new UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress() { Owner = this.Owner };
        lsu.LoadSaveUpdate(UniversalDataV3.NodeLoadSaveUpdate.LoadSaveUpdateProgress.EnumActionProcessed.Update, dataNode, headerText, dataNode.Value.Name, dataNode.Items);
        return true;
    }

    public bool SaveWithProgressDevice(DataValueInfoDevice dataValueInfoDevice)
    {
        return SaveWithProgressDevice(dataValueInfoDevice, null, null, null);
    }
    public bool SaveWithProgressDevice(DataValueInfoDevice dataValueInfoDevice, string headerText)
    {
        return SaveWithProgressDevice(dataValueInfoDevice, headerText, null, null);
    }
    /// <summary>
    /// Wraps the single device in a one-element array so it follows the same path as a batch save.
    /// </summary>
    public bool SaveWithProgressDevice(DataValueInfoDevice dataValueInfoDevice, string headerText, string nameFirst, string nameLast)
    {
        return SaveWithProgressDevices(new DataValueInfoDevice[] { dataValueInfoDevice }, headerText, nameFirst, nameLast);
    }

    public bool SaveWithProgressDevices(DataValueInfoDevice[] dataValueInfoDevices)
    {
        return SaveWithProgressDevices(dataValueInfoDevices, null, null, null);
    }

    public bool SaveWithProgressDevices(DataValueInfoDevice[] dataValueInfoDevices, string headerText)
    {
        return SaveWithProgressDevices(dataValueInfoDevices, headerText, null, null);
    }
    public bool SaveWithProgressDevices(DataValueInfoDevice[] dataValueInfoDevices, string headerText, string nameFirst, string nameLast)
    {
        DataNodeBase dataNodePatient = null;
        // Automatic placement needs both names to be non-null. An existing patient is used only if
        // the user answers Yes. If no patient exists, Yes creates one and returns its Measure
        // node. Any other answer leaves dataNodePatient null, so the first save asks for a
        // patient.
        if (nameFirst != null && nameLast != null)
        {
            StorageDataValueInfo[] dataValueInfos = GetPatients(nameFirst, nameLast, true);
            if (dataValueInfos != null && dataValueInfos.Length > 0)
            {
                if (DlgLocal(headerText, "Uložit automaticky pod jméno '" + nameFirst + " " + nameLast + "'\n\nYes/Ano - Uložit automaticky\nNo/Ne - Uložím manuálně") == EvtaDor.DialogsSimple.DlgSimpleText.EnumButtons.Yes)
                {
                    dataNodePatient = dataValueInfos[0].value.dataNode;
                }
            }
            else
            {
                if (DlgLocal(headerText, "Není záznam pacienta s tímto jménem!\nJméno: '" + nameFirst + " " + nameLast + "'\n\nYes/Ano - Vytvořit záznam a uložit automaticky\nNo/Ne - Vytvořím záznam a uložím manuálně") == EvtaDor.DialogsSimple.DlgSimpleText.EnumButtons.Yes)
                {
                    dataNodePatient = CreatePatient(nameFirst, nameLast, ViewerDetails.DoctorActual);
                }
            }
        }

        // dataNodePatient is passed by ref, so after the first device the patient picked in a
        // dialog is reused for the rest. A failed device only shows a message with a single
        // button, and the method still returns true.
        foreach (DataValueInfoDevice dev in dataValueInfoDevices)
            if (!SaveWithProgress(headerText, ref dataNodePatient, dev))
            {
                DlgLocal(headerText, "Data s názvem '" + dev.Name + "'\nse nepodařilo uložit!", EvtaDor.DialogsSimple.DlgSimpleText.EnumButtons.Yes);
            }
        return true;
    }

    public bool LoadWithProgressDevices(ref DataValueInfoDevice[] dataValueInfoDevices)
    {
        // With no arguments, one device is selected and the default header is used.
        return LoadWithProgressDevices(ref dataValueInfoDevices, true, null);
    }
    public bool LoadWithProgressDevices(ref DataValueInfoDevice[] dataValueInfoDevices, bool onlyOne)
    {
        return LoadWithProgressDevices(ref dataValueInfoDevices, onlyOne, null);
    }
    /// <summary>
    /// The ref array is replaced only on success; on cancel or an empty selection it is left as it
    /// was and false is returned. Each selected value is cast to DataValueInfoDevice.
    /// </summary>
    public bool LoadWithProgressDevices(ref DataValueInfoDevice[] dataValueInfoDevices, bool onlyOne, string headerText)
    {
        StorageDataValueInfo[] node = null;

        if (!LoadWithProgressAny(ref node,
            onlyOne ? Constants.EnumSelectLevelType.DeviceOne : Constants.EnumSelectLevelType.DeviceMany,
            headerText)) return false;
        if (node == null || node.Length == 0) return false;

        List<DataValueInfoDevice> dev = new List<DataValueInfoDevice>();
        foreach (StorageDataValueInfo n in node)
        {
            dev.Add((DataValueInfoDevice)n.value.dataValue);
        }
        dataValueInfoDevices = dev.ToArray();

        return true;
    }

    public bool LoadWithProgressAny(ref StorageDataValueInfo[] storageDataValueInfos, Constants.EnumSelectLevelType levelToSelect, string headerText)
    {
        // Only reorders the arguments for LoadWithProgress.
        return LoadWithProgress(headerText, levelToSelect, ref storageDataValueInfos);
    }

    /// <summary>
    /// Shows a modal text dialog sized against Owner in height with 50, 50, and returns the button
    /// pressed. A blank header falls back to a fixed title; the default buttons are Yes, No and
    /// Cancel.
    /// </summary>
    EvtaDor.DialogsSimple.DlgSimpleText.EnumButtons DlgLocal(string textHeader, string textMain,
        EvtaDor.DialogsSimple.DlgSimpleText.EnumButtons buttons = EvtaDor.DialogsSimple.DlgSimpleText.EnumButtons.YesNoCancel)
    {
        EvtaDor.DialogsSimple.DlgSimpleText dlg = new EvtaDor.DialogsSimple.DlgSimpleText()
        {
            TextDialog = !string.IsNullOrWhiteSpace(textHeader) ? textHeader : "Ukládání dat",
            TextMain = textMain,
            Buttons = buttons,
            Owner = this.Owner
        };
        EvtaDor.DialogsSimple.Utils01.SetDialogSizeToOwner(this.Owner, dlg.DlgWindow, 50, 50, EvtaDor.DialogsSimple.Utils01.EnumToWhat.Height);
        dlg.ShowDialog();
        return dlg.Result;
    }


    public string GetActualPatientName()
    {
        // Returns "---" when no patient is selected or when any exception is thrown while reading
        // the Basic info group.
        if (this.actualPatientDataValue == null) return "---";
        try
        {
            InfoGroup ig = this.actualPatientDataValue.InfoGroups.Get(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.Basic);
            return UniversalDataV3.Opravy.GetNameFirst(ig) + " " + UniversalDataV3.Opravy.GetNameLast(ig);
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

    public bool Export(string headerText, string directory)
    {
        // A stored lastExportDir takes precedence over the argument, which is used only while the
        // stored value is empty. Example: argument "X" with stored "Y" gives "Y"; with nothing
        // stored it gives "X".
        if (string.IsNullOrEmpty(directory) || !string.IsNullOrEmpty(this.setupExportImport.Items.lastExportDir))
        {
            directory = this.setupExportImport.Items.lastExportDir;
        }
        if (string.IsNullOrEmpty(directory))
        {
            directory = this.setupExportImport.Items.lastExportDir;
        }
        if (string.IsNullOrEmpty(headerText)) headerText = "Export polozky / polozek";

        UniversalStorageV3.Viewer.ViewerDetails viewerUI = this.ViewerDetails;
        UniversalDataV3.StorageDataValueInfo[] storageDataValueInfos = null;
        // Only one device item can be exported. Its node is passed on, together with the chosen
        // directory, by ref.
        if (!viewerUI.SelectItems(headerText, Constants.EnumSelectLevelType.DeviceOne, ref storageDataValueInfos)) return false;

        UniversalDataV3.Node.DataNodeBase dataNodeBase = storageDataValueInfos[0].value.dataNode;

        return ExportExternal(headerText, dataNodeBase, ref directory, null);
    }

    public bool ExportExternal(string headerText, DataNodeBase dataNodeBase, ref string directory, string name)
    {
        return false;
    }

    public void Export()
    {
        // This overload skips the selection here and hands the whole object, with the export
        // setup, to Export.ToTarget.
        UniversalStorageV3.ExportImport.Export.ToTarget(this, string.Empty, this.SetupExportImport);
    }


    public bool Import(string headerText, string directory)
    {
        // Uses the same precedence as Export: a stored lastImportDir replaces the argument.
        if (string.IsNullOrEmpty(directory) || !string.IsNullOrEmpty(this.setupExportImport.Items.lastImportDir))
        {
            directory = this.setupExportImport.Items.lastImportDir;
        }
        if (string.IsNullOrEmpty(directory))
        {
            directory = this.setupExportImport.Items.lastImportDir;
        }

        UniversalDataV3.Node.DataNodeBase dataNodeBase = null;

        if (!ImportExternal(headerText, directory, ref dataNodeBase)) return false;

        // The imported node's value must be a device. It is then saved with a null patient node,
        // so the user is asked which patient to save it under.
        UniversalDataV3.ValuesInfos.DataValueInfoDevice dataValueInfoDevice = (UniversalDataV3.ValuesInfos.DataValueInfoDevice)dataNodeBase.Value;

        return SaveWithProgress(headerText, null, dataValueInfoDevice);
    }

    public bool ImportExternal(string headerText, string directory, ref DataNodeBase dataNodeBase)
    {
        return false;
    }



    public IEnumerator GetEnumerator()
    {
        // The progress indicator is created on the first enumeration and reused by later searches.
        if (this.iProgressActivity == null)
        {
            this.iProgressActivity = new EvtaDor.DialogsSimple.UseProgressActivity(this.Owner, "Prohledavani uloziste", "Pocet prohledanych polozek", true);
        }

        if (this.searchLINQOpenNodes == null) this.searchLINQOpenNodes = new List<DataNodeBase>();
        else this.searchLINQOpenNodes.Clear();
        // Each walk starts from the node given to SetLINQParams. The list is used as a stack whose
        // top is index 0.
        this.searchLINQOpenNodes.Insert(0, this.searchLINQDataNodeStart);

        if (this.iProgressActivity != null) this.iProgressActivity.Items(0);
        if (this.iProgressActivity != null) this.iProgressActivity.Start();
        while (this.searchLINQOpenNodes.Count > 0)
        {
            // The counter is increased before the stop check. It is reset only after a search
            // marked last, so chained searches keep counting from where the previous one stopped.
            this.searchLINQNodesCount++;
            if (this.iProgressActivity != null && this.iProgressActivity.StopSignal) break;

            DataNodeBase dataNode = this.searchLINQOpenNodes[0];
            this.searchLINQOpenNodes.RemoveAt(0);

            if (this.iProgressActivity != null) this.iProgressActivity.ItemActual((uint)searchLINQNodesCount);

            // A node is yielded when its type lies between searchLINQNodeTypeHigh and
            // searchLINQNodeTypeLow, both included. High is the smaller enum value. UnKnown nodes
            // are never yielded.
            if (dataNode.Type != DataNodeBase.EnumType.UnKnown &&
                dataNode.Type >= this.searchLINQNodeTypeHigh && dataNode.Type <= this.searchLINQNodeTypeLow)
            {
                switch (this.searchLINQOutputType)
                {
                    case EnumSearchLINQOutputType.StorageDataValueInfo:
                        StorageDataValueInfo sdvi = new StorageDataValueInfo(dataNode.Value, dataNode);
                        DataNodeBase dnp = dataNode;
                        // Every ancestor up to the root is added to the result's path, nearest
                        // parent first. GetPathNodeType can then find, for example, the Patient
                        // above a device.
                        while (dnp.Parent != null)
                        {
                            dnp = dnp.Parent;
                            sdvi.AddPath(new StorageDataValue(dnp.Value, dnp));
                        }
                        yield return sdvi;
                        break;
                    // This output type yields nothing.
                    case EnumSearchLINQOutputType.DataValueExtBase:
                        break;
                }
            }
                
                
            // Only nodes above the low bound are expanded. Example: with High = Low = Patient,
            // patients are yielded but their children are never fetched, which keeps a patient
            // search cheap.
            if (dataNode.Type != DataNodeBase.EnumType.UnKnown && dataNode.Type < this.searchLINQNodeTypeLow)
            {
                ExpandNode(dataNode);
            }
        }
        // The progress window is hidden and the counter cleared only when this search was flagged
        // as the last one.
        if (this.searchLINQLast)
        {
            if (this.iProgressActivity != null) this.iProgressActivity.Hide();
            this.searchLINQNodesCount = 0;
        }
    }
    private void ExpandNode(DataNodeBase dataNodeBase)
    {
        DataNodeBase[] newNodes = dataNodeBase.GetChildren();

        // Children go to the front of the list, so the walk is depth-first. A node's subtree is
        // finished before its next sibling, and children are visited in GetChildren order.
        this.searchLINQOpenNodes.InsertRange(0, newNodes);
    }
    public enum EnumSearchLINQOutputType { StorageDataValueInfo, DataValueExtBase }
    private EnumSearchLINQOutputType searchLINQOutputType;
    private DataNodeBase.EnumType searchLINQNodeTypeHigh = DataNodeBase.EnumType.Patient;
    private DataNodeBase.EnumType searchLINQNodeTypeLow = DataNodeBase.EnumType.Measure;
    private DataNodeBase searchLINQDataNodeStart = null;
    private List<DataNodeBase> searchLINQOpenNodes = null;
    private int searchLINQNodesCount = 0;
    private EvtaDor.DialogsSimple.IUseProgressActivity iProgressActivity = null;
    private bool searchLINQLast = true;

    public StorageMain SetLINQParams(DataNodeBase dataNodeMain, DataNodeBase.EnumType nodeType, bool last)
    {
        // Uses the same type for both bounds, so only nodes of exactly that type are yielded.
        return SetLINQParams(dataNodeMain, nodeType, nodeType, last);
    }
    /// <summary>
    /// Returns this so the call can be chained with OfType and Where. It always resets the output
    /// type to StorageDataValueInfo, so SetLINQOutput has to be called after it.
    /// </summary>
    public StorageMain SetLINQParams(DataNodeBase dataNodeMain, DataNodeBase.EnumType nodeTypeHigh, DataNodeBase.EnumType nodeTypeLow, bool last)
    {
        this.searchLINQNodeTypeHigh = nodeTypeHigh;
        this.searchLINQNodeTypeLow = nodeTypeLow;
        this.searchLINQDataNodeStart = dataNodeMain;
        this.searchLINQOutputType = EnumSearchLINQOutputType.StorageDataValueInfo;
        this.searchLINQLast = last;

        return this;
    }
    public StorageMain SetLINQOutput(EnumSearchLINQOutputType outputType)
    {
        this.searchLINQOutputType = outputType;
        return this;
    }

    public UniversalDataV3.StorageDataValueInfo[] SearchByLINQ(DataNodeBase dataNodeMain, DataNodeBase.EnumType nodeType, Dictionary<DataNodeBase.EnumType, string> dataTypesAndNames, EnumSearchByLINQParams param)
    {
        return SearchByLINQ(dataNodeMain, nodeType, dataTypesAndNames, true, param);
    }
    /// <summary>
    /// Runs the walk, keeps the results that MyWherePredicate accepts and, when LoadData is set,
    /// loads each node and refreshes its dataValue. With no matches it returns an empty array, not
    /// null.
    /// </summary>
    public UniversalDataV3.StorageDataValueInfo[] SearchByLINQ(DataNodeBase dataNodeMain, DataNodeBase.EnumType nodeType, Dictionary<DataNodeBase.EnumType, string> dataTypesAndNames, bool last, EnumSearchByLINQParams param)
    {
        List<StorageDataValueInfo> sdviL = new List<StorageDataValueInfo>();

        var myptxIE = SetLINQParams(dataNodeMain, nodeType, last).OfType<StorageDataValueInfo>().Where(c => MyWherePredicate(c, dataTypesAndNames));
        foreach (var n in myptxIE)
        {
            if ((param & EnumSearchByLINQParams.LoadData) != 0)
            {
                n.value.dataNode.Load();
                n.value.dataValue = n.value.dataNode.Value;
            }
            sdviL.Add(n);
        }

        UniversalDataV3.StorageDataValueInfo[] sdvi = sdviL.ToArray();
        return sdvi;
    }

    public bool MyWherePredicate(StorageDataValueInfo c, Dictionary<DataNodeBase.EnumType, string> dataTypesAndNames)
    {
        // A null or empty dictionary accepts every result.
        if (dataTypesAndNames == null || dataTypesAndNames.Count == 0) return true;
        try
        {
            DataNodeBase pn = null;
            foreach (DataNodeBase.EnumType key in dataTypesAndNames.Keys)
            {
                // For each key, the node of that type is either the result's own node or an
                // ancestor taken from its path. Its Value.Name must equal the given name exactly.
                // A missing ancestor throws, and any exception counts as no match.
                if (c.value.dataNode.Type == key) pn = c.value.dataNode;
                else pn = c.GetPathNodeType(key).dataNode;

                if (pn.Value.Name != dataTypesAndNames[key]) return false;
            }
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// A bit-flag enum; SearchByLINQ checks LoadData with a bitwise AND, so further flags could be
    /// combined with it.
    /// </summary>
    [FlagsAttribute]
    public enum EnumSearchByLINQParams : int
    {
        None = 0,
        LoadData = 1
    }
}
}
