/*
 * Drives a WPF form for filling in, storing, copying, exporting and printing a "Rozbor" record.
 * The task hosts the form in a Frame, and its control buttons lead to storage load and save,
 * clearing, clipboard text, picture export and printing. Each form field is a TextBox whose name
 * starts with "tb". The rest of that name is the key used in storage items, in the option lists
 * read from ItemsRozbor.txt and in the clipboard layout read from TextCopyFormat.txt. Pressing
 * Return in a field opens a reusable options dialog for that key. deviceLoaded carries the last
 * loaded record's time and InfoGroups into the next save.
 */
using FrameworkClasses.Common;
using FrameworkClasses.ModuleBase;
using FrameworkClasses.TaskBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using UniversalDataV4;
using UniversalDataV4.Constants;
using static UniversalDataV4.Constants.ConstantTypes;
using UniversalDataV4.InfGroups;
using UniversalDataV4.Items;
using UniversalDataV4.Values;
using UniversalDataV4.ValuesInfos;
using UniversalDataV4.ValuesItems;
using static UniversalStorageV4.Constants;
using UniversalStorageV4.AppExt;
using EvtaDor.DialogsSimple;
using EvtaDor.FileStorage;
using XUtils.Graphics;
using XUtils.Others;
using EvtaDor.Text;
using XUtils.Time;
using EvtaDor.Windows;
using static FrameworkClasses.TaskBase.TaskConstants;

namespace Module.Tasks.TaskRozbor
{
    /// <summary>
    /// Task class with TaskRozborSetup as its settings type; the base class calls the TaskOn*
    /// overrides, and TaskSetup, taskGUIItems, infoItemLevel and TaskGridGlobal used below are
    /// inherited from it.
    /// </summary>
    public class TaskRozborMain : TaskClassBase<TaskRozborSetup, TaskParamsBase>
    {
        /// <summary>
        /// naposledy načtená data rozboru ze storage
        /// </summary>
        public DataValueInfoDevice deviceLoaded;
        /// <summary>
        /// předchozí stav režimu editace
        /// </summary>
        private bool editLastState;
        /// <summary>
        /// vnitřní název úlohy
        /// </summary>
        public const string TaskInternalName = "Rozbor";
        /// <summary>
        /// řetězec pro "Copy" - kopírovat výsledky do schránky
        /// </summary>
        private const string buttonCopy = "Copy";
        /// <summary>
        /// odkaz na ovládací formulář pro výběr
        /// </summary>
        private TaskRozborForm rozborForm;
        /// <summary>
        /// formulář pro zobrazení možností položky
        /// </summary>
        private TaskRozborMoznosti dlgMoznosti;
        /// <summary>
        /// texty (možnosti) k jednotlivým položkám formuláře
        /// </summary>
        private Dictionary<string, List<string>> textyDoPolozek = new Dictionary<string, List<string>>();
        /// <summary>
        /// horní level úlohy
        /// </summary>
        public static TaskEntry[] TaskEntries = new TaskEntry[] { new TaskEntry { pictureName = "Rozbor/01TaskButtonsPics/TaskRozborPic" }, };

        /// <summary>
        /// konstruktor třídy
        /// </summary>
        public TaskRozborMain() { }

        /// <summary>
        /// načte dvojici jmeno-prijmeni pacienta ze storage
        /// </summary>
        private void StorageSelectPatient()
        {
            // The storage dialog fills selectedInfos through ref; on a false result the method
            // returns and the form is left untouched.
            StorageDataValueInfo[] selectedInfos = null;
            if (!UniStoreSimple.Storage.LoadWithProgress("Výběr pacienta / rozboru", EnumSelectLevelType.LevelOne | EnumSelectLevelType.LevelTwo, ref selectedInfos))
                return;
            // Only a single selected entry is handled; zero or several selected entries change
            // nothing.
            if ((selectedInfos != null) && (selectedInfos.Length == 1))
            {
                //pokud vybrana polozka je pacient, tak nacti jeho data
                if (selectedInfos[0].value.dataValue is DataValueInfoPatient)
                {
                    // A patient entry supplies only first name, last name and identifier from its
                    // Basic info group; every other box on the form keeps its current text.
                    InfoGroup infoGroup = ((DataValueInfoPatient)selectedInfos[0].value.dataValue).InfoGroups.Get(ConstantItems.Patient.InfoGroups.Basic);
                    // Each box is read in its own try block, so a missing item or failed cast
                    // empties just that box and the remaining boxes are still filled.
                    try { rozborForm.tbJmeno.Text = ((DataValuePrimitiveBase<string>)infoGroup.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.NameFirst)).Value; }
                    catch { rozborForm.tbJmeno.Text = ""; }
                    try { rozborForm.tbPrijmeni.Text = ((DataValuePrimitiveBase<string>)infoGroup.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.NameLast)).Value; }
                    catch { rozborForm.tbPrijmeni.Text = ""; }
                    try { rozborForm.tbRodneCislo.Text = ((DataValuePrimitiveBase<string>)infoGroup.Items.Get<DataValuePrimitiveString>(ConstantItems.Patient.InfoGroups.BasicItems.Ident)).Value; }
                    catch { rozborForm.tbRodneCislo.Text = ""; }
                }
                //prip.pokud je vybrana polozka rozbor, tak ho nacti
                if (selectedInfos[0].value.dataValue is DataValueInfoDevice)
                {
                    // A device entry is a saved record and fills more boxes than a patient entry,
                    // but only these personal boxes; unlike StorageLoadRozbor it does not set
                    // deviceLoaded or the date Tag.
                    DataValueInfoDevice deviceInfo = (DataValueInfoDevice)selectedInfos[0].value.dataValue;
                    //kontrola jestli je vybrany ulohar typu rozbor
                    if (deviceInfo.Name != TaskInternalName)
                    {
                        // Records of other tasks are rejected before the cast chain below, which
                        // assumes the "1"/"Polozky" layout written by StorageSaveRozbor.
                        MessageBox.Show("Vybrana data nejsou typu 'Rozbor'!", "!!! Chyba vyberu dat !!!", MessageBoxButton.OK);
                        return;
                    }
                    //novy pristup, je to ve varstve dat, pro jeden cviceni je jen jedna polozka dat v .../1/Polozky
                    //nacteni polozky dat cviceni pro jedno cviceni
                    DataValueItemsNamePrimitiveString items = (DataValueItemsNamePrimitiveString)((DataValueInfoItems)((DataValueInfoHigh2Base< DataValueInfoList>)((DataValueInfoHigh2Base<DataValueInfoSet>)deviceInfo).Items[0]).Items.Get("Polozky")).Items[0];
                    //nacteni jmena..prijmeni pacienta
                    try { rozborForm.tbJmeno.Text = ((ItemNamePrimitiveBase<string>)items.Values.Find((ItemNamePrimitiveString item) => { return item.Name == "Jmeno"; })).value; }
                    catch { rozborForm.tbJmeno.Text = ""; }
                    // When no item carries the searched name, the member access on the lookup
                    // result fails and the catch clears the box.
                    try { rozborForm.tbPrijmeni.Text = ((ItemNamePrimitiveBase<string>)items.Values.Find((ItemNamePrimitiveString item) => { return item.Name == "Prijmeni"; })).value; }
                    catch { rozborForm.tbPrijmeni.Text = ""; }
                    try { rozborForm.tbTitul.Text = ((ItemNamePrimitiveBase<string>)items.Values.Find((ItemNamePrimitiveString item) => { return item.Name == "Titul"; })).value; }
                    catch { rozborForm.tbTitul.Text = ""; }
                    try { rozborForm.tbRodneCislo.Text = ((ItemNamePrimitiveBase<string>)items.Values.Find((ItemNamePrimitiveString item) => { return item.Name == "RodneCislo"; })).value; }
                    catch { rozborForm.tbRodneCislo.Text = ""; }
                    try { rozborForm.tbPojistovna.Text = ((ItemNamePrimitiveBase<string>)items.Values.Find((ItemNamePrimitiveString item) => { return item.Name == "Pojistovna"; })).value; }
                    catch { rozborForm.tbPojistovna.Text = ""; }
                    try { rozborForm.tbPSC.Text = ((ItemNamePrimitiveBase<string>)items.Values.Find((ItemNamePrimitiveString item) => { return item.Name == "PSC"; })).value; }
                    catch { rozborForm.tbPSC.Text = ""; }
                    try { rozborForm.tbAdresa.Text = ((ItemNamePrimitiveBase<string>)items.Values.Find((ItemNamePrimitiveString item) => { return item.Name == "Adresa"; })).value; }
                    catch { rozborForm.tbAdresa.Text = ""; }
                    try { rozborForm.tbTel.Text = ((ItemNamePrimitiveBase<string>)items.Values.Find((ItemNamePrimitiveString item) => { return item.Name == "Tel"; })).value; }
                    catch { rozborForm.tbTel.Text = ""; }
                }
            }
        }
        /// <summary>
        /// načte položky rozboru ze storage
        /// </summary>
        private void StorageLoadRozbor()
        {
            // DeviceName is set to this task's name before the device dialog opens; a false return
            // leaves the form unchanged. Only deviceInfos[0] is checked and loaded, and any
            // further returned records are ignored.
            DataValueInfoDevice[] deviceInfos = null;
            UniStoreSimple.Storage.DeviceName = TaskInternalName;
            if (!UniStoreSimple.Storage.LoadWithProgressDevices(ref deviceInfos))
                return;
            //kontrola jestli jsou vybrana data typu Rozbor
            if (deviceInfos[0].Name != TaskInternalName)
            {
                MessageBox.Show("Vybrana data nejsou typu 'Rozbor'!", "!!! Chyba vyberu dat !!!", MessageBoxButton.OK);
                return;
            }
            //pro jednodussi obsluhu si zapamatuji co se po novu nacetlo
            deviceLoaded = deviceInfos[0];
            //novy pristup, je to ve varstve dat, pro jeden cviceni je jen jedna polozka dat v .../1/Polozky
            DataValueBase dataItems = ((DataValueInfoItems)((DataValueInfoHigh2Base<DataValueInfoList>)((DataValueInfoHigh2Base<DataValueInfoSet>)deviceLoaded).Items[0]).Items.Get("Polozky")).Items[0];
            // The items node must be a list of named strings (ItmsNamPrmStr), the type
            // StorageSaveRozbor writes; for any other type an error box is shown and no box is
            // changed.
            if ((int)dataItems.DataValueType == (int)EnumDataValueType.ItmsNamPrmStr)
            {
                DataValueItemsNamePrimitiveString rozborItemsValue = (DataValueItemsNamePrimitiveString)dataItems;
                //projdu vsechny polozky z vysledku cviceni
                StringBuilder stringErrors = new StringBuilder();
                // Each stored item is matched back to the form by putting "tb" in front of its
                // name, which reverses the prefix stripping done on save. For example, item "PSC"
                // goes to tbPSC.
                foreach (ItemNamePrimitiveString itemLD in rozborItemsValue.Values)
                {
                    //najdu v aktualnim formulari objekt datove polozky
                    TextBox textBox = GUIComponents.FindVisualChildByName<TextBox>(rozborForm.MainGrid, "tb" + itemLD.Name);
                    // Items with no matching box are collected as "name - value" lines and
                    // reported in one message after the loop, so the boxes that do match are still
                    // filled.
                    if (textBox != null)
                        textBox.Text = itemLD.value;
                    else
                        stringErrors.Append(itemLD.Name).Append(" - ").Append(itemLD.value).Append("\n");
                }
                // After this, the record's DateTime is kept in tbDateTime.Tag even when the items
                // could not be read, so the next save keeps the loaded time instead of the current
                // one.
                if (stringErrors.Length > 0)
                    MessageBox.Show("Nebyly nalezeny / zobrazeny tyto položky:\n\n" + stringErrors.ToString(), "!!! Chyba !!!");
            }
            else
                MessageBox.Show("Vybrana data nelze nacist!", "!!! Chyba v nacitani dat !!!");

            //aktualni cas mereni si ulo v okamziku nacteni z dat do tagu
            rozborForm.tbDateTime.Tag = deviceLoaded.DateTime;
        }
        /// <summary>
        /// uloží položky rozboru do storage
        /// </summary>
        private void StorageSaveRozbor()
        {
            //vytvoreni prazdnych dat pro vysledek cviceni
            DataValueInfoDevice deviceSave = new DataValueInfoDevice { Name = TaskInternalName, DateTime = DateTime.Now };
            //datum rozboru
            if (rozborForm.tbDateTime.Tag != null)
            {
                // A loaded time in the Tag replaces DateTime.Now; if the Tag holds something other
                // than a DateTime, the cast throws and the current time stays.
                try { deviceSave.DateTime = (DateTime)rozborForm.tbDateTime.Tag; }
                catch { }
            }
            //pokud bylo nacteno (pokud existuje) vlozi se rodicu (pac / res / dev) i cela skupina dat o pacientovy .../InfoGroups
            if ((deviceLoaded != null) && (deviceLoaded.InfoGroups.Count > 0))
                deviceSave.InfoGroups.AddRange(deviceLoaded.InfoGroups.GetAll());
            //lokace na data cviceni - pod uzlem .../1/Polozky
            DataValueInfoList tempList = ((DataValueInfoList)((DataValueInfoSet)deviceSave.Items.Add("1")).Items.Add("Polozky"));
            //projdu vsechny prvky
            DataValueItemsNamePrimitiveString rozborItemsData = new DataValueItemsNamePrimitiveString();
            // The items go under node "1"/"Polozky", the path StorageLoadRozbor reads back. Every
            // TextBox whose name starts with "tb" is stored, including read-only info boxes and
            // computed boxes. Each is stored under its name without the prefix, with spaces
            // trimmed from both ends. For example, tbPSC holding " 12345 " becomes item "PSC" with
            // value "12345".
            foreach (TextBox textBox in GUIComponents.FindVisualChildren<TextBox>(rozborForm.MainGrid))
            {
                string itemName = textBox.Name;
                if (itemName.StartsWith("tb"))
                {
                    itemName = itemName.Substring(2);
                    //pridani polozky do dat
                    rozborItemsData.Values.Add(new ItemNamePrimitiveString(textBox.Text.Trim(' '), itemName));
                }
            }
            //pridani dat
            ((Items<DataValueExtBase>)((DataValueInfoItems)tempList).Items).Add(rozborItemsData);

            // First and last name pass through PrvniPismenaVelka, and the identifier is trimmed.
            // These three values go into the save call alongside the record, separately from the
            // full item list already inside it.
            string nameFirst = EvtaDor.Text.TextUtils01.PrvniPismenaVelka(rozborForm.tbJmeno.Text);
            string nameLast = EvtaDor.Text.TextUtils01.PrvniPismenaVelka(rozborForm.tbPrijmeni.Text);
            string nameIdent = rozborForm.tbRodneCislo.Text.Trim(' ');
            UniStoreSimple.Storage.SaveWithProgressDevice(deviceSave, "Uložení rozboru", nameFirst, nameLast, nameIdent);
        }
        /// <summary>
        /// zkopiruje vysledky rozboru do schranky
        /// </summary>
        private async void Copy()
        {
            //definovani formatovani textu do schranky
            var textCopyFormat = await iFramework.ServerAppDataFiles.LoadFileAsXmlClass<ItemsToText>(GetDataPathFile(FrameworkConstants.EnumDataPathType.PathModuleData), "TextCopyFormat.txt");
            // stringSchranka collects finished lines, while odsazeni holds the line currently
            // being built.
            StringBuilder stringSchranka = new StringBuilder();
            string odsazeni = string.Empty;
            //projdu všechny položky
            foreach (TextBox tbItem in GUIComponents.FindVisualChildren<TextBox>(rozborForm.MainGrid))
            {
                string itemName;
                if (tbItem.Name.StartsWith("tb"))
                {
                    // Substring(2) drops exactly the "tb" prefix checked above, so the format
                    // entry is looked up by the bare field name.
                    itemName = tbItem.Name.Substring(2);
                    //najdu odpovídající formát pro položku
                    var textItem = textCopyFormat.items.FirstOrDefault(item => item.Item == itemName);
                    // Boxes without an entry in the format file are skipped, so that file decides
                    // which fields reach the clipboard and with which label. Pos works as a
                    // column: spaces are added until the line is Pos characters long, then the
                    // label, a space, the box text and three spaces follow. For an empty line with
                    // Pos 10, label "A" and text "5", the line becomes ten spaces plus "A 5   ". A
                    // line already longer than Pos gets no padding.
                    if (textItem is null)
                        continue;
                    //odsadím se
                    while (odsazeni.Length < textItem.Pos)
                        odsazeni += " ";
                    //dám si dohromady položku s textem do lajny a textBox
                    odsazeni += textItem.Text + " " + tbItem.Text + "   ";
                    //pokud již byla lajna specifikovaná jako "je konec lajny" tak vlož sobě lajnu
                    if (textItem.Flags.HasFlag(ItemToText.EnumFlags.KonecRadku))
                    {
                        // A KonecRadku flag closes the current line with a newline; fields without
                        // it keep extending the same line.
                        stringSchranka.Append(odsazeni);
                        odsazeni = string.Empty;
                        stringSchranka.Append(Environment.NewLine);
                    }
                }
            }
            // A line still open after the loop is appended without a trailing newline, and the
            // whole text then replaces the clipboard contents.
            stringSchranka.Append(odsazeni);
            System.Windows.Clipboard.SetText(stringSchranka.ToString());
        }
        /// <summary>
        /// uloží obrázek rozboru z okna aplikace do souboru
        /// </summary>
        private void ToPicture()
        {
            // The grid is scrolled to the top, given a white background and laid out again before
            // rendering, so the image shows the form from its start on white.
            rozborForm.MainScroll.ScrollToVerticalOffset(0);
            rozborForm.MainGrid.Background = XUtils.Graphics.Brushes.GetSolidColorBrush(Colors.White);
            rozborForm.MainGrid.UpdateLayout();
            //kopirovani vysledku 1x do pameti s presnym nazvem
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                // With either Shift key held, the image goes only to the clipboard at
                // ClipboardPicScale, and no file name or folder is used.
                PrintFileClipboard.ElementToImage(rozborForm.MainGrid, PrintFileClipboard.EnumTarget.TargetClipboard, TaskSetup.ClipboardPicScale);
                return;
            }
            // The suggested file name is the user info (or "Pacient" when MeasureData.userInfo is
            // null), then " (Rozbor)", then MeasureData.TimeStart in brackets, formatted by
            // DateTimeFormatToFileName.
            string initStr = (MeasureData.userInfo != null ? MeasureData.userInfo.AsStringForFileName() : "Pacient") +
                                                                            " (Rozbor)" + " [" + TimeUtil01.DateTimeToStringIntFormat(MeasureData.TimeStart, (int)TaskSetup.DateTimeFormatToFileName, TimeUtil01.EnumDateTimeLang.LangNone) + "]";
            // The last used folder is handed to PrintFileClipboard before saving and read back
            // into the settings afterwards, so the next export starts in the folder chosen this
            // time.
            PrintFileClipboard.LastDir = TaskSetup.SavePictureLastDir;
            PrintFileClipboard.ElementToImage(rozborForm.MainGrid, PrintFileClipboard.EnumTarget.TargetFileAndClipboard, 1.0f, initStr);
            TaskSetup.SavePictureLastDir = PrintFileClipboard.LastDir;
        }
        /// <summary>
        /// načtení textuy do položek rozboru z uložené konfigurace
        /// </summary>
        private async void ReadItemsRozborFromFile()
        {
            // The option texts are loaded asynchronously, and ItemsRozbor.Read fills
            // textyDoPolozek. It receives a check that a "tb" box exists for each item name, plus
            // a callback that reports an unknown name with its line number. Because the method is
            // async void, a caller such as TaskOnNew may continue before the options are loaded.
            string data = await iFramework.ServerAppDataFiles.LoadFileAsText(GetDataPathFile(FrameworkConstants.EnumDataPathType.PathModuleData), "ItemsRozbor.txt");
            ItemsRozbor.Read(data, textyDoPolozek,
                polozka => GUIComponents.FindVisualChildByName<TextBox>(rozborForm.MainGrid, "tb" + polozka) != null,
                (polozka, radekCislo) => MessageBox.Show("Položka s názvem '" + polozka + "' ve formuláři neexistuje!" + "\n" + "(Chyba ve vstupním souboru, řádek číslo: " + radekCislo + ")", "!!! Chyba v názvu položky !!!", MessageBoxButton.OK));
        }
        /// <summary>
        /// zapíše zadané texty k položkám výsledků rozboru do uloženého souboru konfigurace
        /// </summary>
        private async void WriteItemsRozborToFile()
        {
            // The file starts with four header lines beginning with '@'. Then, in the dictionary's
            // key order, each item gets a '#' line with its name followed by its option texts, one
            // per line.
            StringBuilder stringFile = new StringBuilder();
            //meziradka popisu
            stringFile.AppendLine(@"@ řádek začínající znakem '@' je poznámka a celý jeho obsah se přeskočí");
            stringFile.AppendLine(@"@ řádek začínající znakem '#' označuje název položky ve formuláři (jednoho okénka pro zapis textu)");
            stringFile.AppendLine(@"@ řádek nezačínající znaky '@','#' označuje možnost do nejbližší předešlé uvedené položky (té označené pomocí '#')");
            stringFile.AppendLine(@"@ řádek začínající znakem '!' určuje položku jenž bude při zobrazení výběru možností pred-označena (označena pro snadné vybrání / potvrzení)");
            //všechny položky
            foreach (string itemName in textyDoPolozek.Keys)
            {
                // The key comes from the same dictionary being iterated, so TryGetValue succeeds
                // for every key here.
                List<string> textsItem;
                //pro každou položku si najdu poloku v konfiguraci (podle jména)
                if (textyDoPolozek.TryGetValue(itemName, out textsItem))
                {
                    //název položky
                    stringFile.AppendLine("#" + itemName);
                    //texty jejíž náležnost je jejiž název uchován mimo textBox
                    foreach (string itemText in textsItem)
                        stringFile.AppendLine(itemText.ToString());
                }
            }
            // The stored file is replaced with this text; being async void, the write may still be
            // running when the caller returns.
            await iFramework.ServerAppDataFiles.StoreFileAsText(GetDataPathFile(FrameworkConstants.EnumDataPathType.PathModuleData), "ItemsRozbor.txt", stringFile.ToString());
        }
        /// <summary>
        /// zapne / vypne režim editace možností položek
        /// </summary>
        private void EditOnOff()
        {
            // rozborForm is null until the Frame has navigated to the form and again after
            // TaskOnClose; in those periods the method changes nothing, editLastState included.
            if (rozborForm == null)
                return;
            // Edit mode is marked by a pink form background; in it the tbInfo* boxes become
            // writable on light gray, and otherwise they are read-only on white.
            rozborForm.Background = XUtils.Graphics.Brushes.GetSolidColorBrush(TaskSetup.EditEnable ? Colors.LightPink : Colors.White);
            //informační položky jsou v režimu editace zapisovatelné
            foreach (TextBox textBox in GUIComponents.FindVisualChildren<TextBox>(rozborForm.MainGrid))
            {
                if (textBox.Name.StartsWith("tbInfo"))
                {
                    textBox.Background = XUtils.Graphics.Brushes.GetSolidColorBrush(TaskSetup.EditEnable ? Colors.LightGray : Colors.White);
                    textBox.IsReadOnly = !TaskSetup.EditEnable;
                }
            }
            //po ukončení editace uložím texty položek
            if (!TaskSetup.EditEnable && editLastState)
                WriteItemsRozborToFile();
            // editLastState remembers the mode after each call, so the options file is written
            // only on a switch from edit mode to normal mode, not on every settings change.
            editLastState = TaskSetup.EditEnable;
        }

        protected override void TaskOnCreate()
        {
            // Registers the task name, creation stamp and version, the control button layout, a
            // Frame as the first GUI item and the settings tab.
            TaskDescItemAdd(EnumTaskDescItem.Name, TaskInternalName);
            TaskDescItemAdd(EnumTaskDescItem.Created, DateTime.ParseExact("2015y01m01d", "yyyy'y'MM'm'dd'd'", null));
            TaskDescItemAdd(EnumTaskDescItem.Version, new Version(1, 0, 0, 0));
            // These identifiers come back as buttonIdent in TaskOnUserButton; buttonCopy is a
            // shared constant, so the button and its case label always match.
            ControlButtonsSet(EnumNumber.First, new string[] { "LevelMinus", "LevelPlus", "XXXXX", "Info", "Settings", "XXXXX", "DBPatient", "DBLoad", "DBSave", "XXXXX", "Clear", buttonCopy, "Picture", "Print", "XXXXX", "FullScr", "Back" });
            // Only an empty Frame is created here; TaskOnInit navigates it to the form's XAML
            // page.
            taskGUIItems[EnumNumber.First] = new TaskGUIItem { number = EnumNumber.First, guiItem = EnumGUIItem.ControlUser, control = new Frame() };
            TabConfigItemsAdd(new TabControlItemInfo[] { new TabControlItemInfo { tabName = Text("APDlgCfgTit"), tabContent = "/Rozbor/TaskRozborConfig.xaml", mainControlName = "RozborTabConfig01" } });
        }

        protected override void TaskOnInit()
        {
            // infoItemLevel holds the zoom level that TaskOnSizeChange turns into a scale. The
            // scroll bar width is written into the application resources, so it applies to the
            // whole application.
            infoItemLevel.Value = TaskSetup.FormSize;
            Application.Current.Resources[SystemParameters.VerticalScrollBarWidthKey] = (double)TaskSetup.ScrollSize;
            Frame frame = (Frame)taskGUIItems[EnumNumber.First].control;
            // Navigation happens only while the Frame is empty; later inits reuse the form already
            // inside it. WPF Frame navigation completes asynchronously, so rozborForm is assigned
            // in the Navigated handler, and code that runs earlier has to cope with it being null.
            if (frame.Content == null)
            {
                frame.JournalOwnership = JournalOwnership.OwnsJournal;
                frame.Navigate(new Uri("pack://application:,,,/StrabismusDiagnostics01;component/Rozbor/TaskRozborForm.xaml", UriKind.RelativeOrAbsolute));
                frame.Navigated += (object sender, NavigationEventArgs e) =>
                {
                    // The handler wires up the loaded form: it sets the touch time, forwards the
                    // form's key actions to ProcessAction, runs an initial size pass and requests
                    // a new-task action.
                    TaskRozborForm form = (TaskRozborForm)e.Content;
                    if (form != null)
                    {
                        rozborForm = form;
                        rozborForm.TouchTime = TaskSetup.TouchTime;
                        rozborForm.onItemAction += (Key key) => { ProcessAction(key); };
                        TaskOnSizeChange();
                        TaskAction(EnumTaskAction.IntNew);
                    }
                };
            }
            else
                rozborForm = (TaskRozborForm)frame.Content;
            infoItemTextGlobal.Value = "Formulář pro zápis, uložení a tisk výsledků rozboru";
            frame.NavigationUIVisibility = NavigationUIVisibility.Hidden;
            // Forgetting the previous record means the first save after init carries no copied
            // InfoGroups and no loaded time.
            deviceLoaded = null;
        }

        protected override void TaskOnClose()
        {
            // With rozborForm null, EditOnOff and InfoTexts return early until the form is
            // attached again. An open options dialog is closed and released, so the next Return
            // creates a fresh one.
            rozborForm = null;
            infoItemTextGlobal.Clear();
            if (dlgMoznosti != null)
            {
                dlgMoznosti.Closed -= DlgMoznostiClosed;
                dlgMoznosti.Close();
                dlgMoznosti = null;
            }
        }

        protected override void TaskOnSizeChange()
        {
            // Calls made before the grid rows or the form exist are ignored; the Navigated handler
            // repeats the call once the form is attached.
            if ((TaskGridGlobal != null) && (TaskGridGlobal.RowDefinitions.Count > 0) && (rozborForm != null))
            {
                Frame frame = (Frame)taskGUIItems[EnumNumber.First].control;
                // Each level step adds 10 %. Level 5 gives scale 1.5, a grid height of 1070 × 1.5
                // = 1605, and a frame width of (MinWidth − 40) × 1.5 + ScrollSize, for example
                // 1220 for MinWidth 840 and ScrollSize 20. The frame height follows the first grid
                // row minus 5.
                double scale = 1f + infoItemLevel.Value / 10f;
                rozborForm.MainGrid.RenderTransform = new ScaleTransform { ScaleX = scale, ScaleY = scale };
                rozborForm.MainGrid.Height = 1070 * scale;
                frame.Width = (rozborForm.MinWidth - 40) * scale + TaskSetup.ScrollSize;
                frame.Height = TaskGridGlobal.RowDefinitions[0].ActualHeight - 5;
            }
        }

        protected override void TaskOnUserButton(string buttonIdent)
        {
            // Identifiers not listed here do nothing in this method.
            switch (buttonIdent)
            {
                case "DBPatient":
                    StorageSelectPatient();
                    break;
                case "DBLoad":
                    StorageLoadRozbor();
                    break;
                case "DBSave":
                    StorageSaveRozbor();
                    break;
                case "Clear":
                    Clear();
                    break;
                case buttonCopy:
                    Copy();
                    break;
                case "Picture":
                    ToPicture();
                    break;
                case "Print":
                    PrintBegin();
                    break;
            }
        }

        protected override void TaskOnLevelChange(EnumLevelChange action)
        {
            // A zoom level change needs only a new scale and frame size.
            TaskOnSizeChange();
        }

        protected override void TaskOnSettingChange()
        {
            // Size, scroll bar width, edit mode, info texts and layout are applied again. An open
            // options dialog is closed and dropped because its width is computed from OptionsSize
            // only when it is created.
            infoItemLevel.Value = TaskSetup.FormSize;
            Application.Current.Resources[SystemParameters.VerticalScrollBarWidthKey] = (double)TaskSetup.ScrollSize;
            if (dlgMoznosti != null)
            {
                dlgMoznosti.Close();
                dlgMoznosti = null;
            }
            EditOnOff();
            InfoTexts();
            TaskOnSizeChange();
        }

        protected override EnumTaskOnReturn TaskOnNew(EnumTaskAction action)
        {
            // Fills the info boxes from the settings and reloads the option texts from file.
            InfoTexts();
            ReadItemsRozborFromFile();
            return EnumTaskOnReturn.OK;
        }
        /// <summary>
        /// vymaže zapsané položky formuláře
        /// </summary>
        private void Clear()
        {
            // Read-only boxes and tbInfo* boxes keep their text, so the information taken from
            // settings survives; every other box is emptied.
            foreach (TextBox textBox in GUIComponents.FindVisualChildren<TextBox>(rozborForm.MainGrid))
            {
                if (!textBox.IsReadOnly && !textBox.Name.StartsWith("tbInfo"))
                    textBox.Text = string.Empty;
            }
            // Clearing deviceLoaded and the date Tag makes the next save a new record with the
            // current time and no copied InfoGroups. UserControlOnLoaded is then invoked with null
            // arguments to run the form's load handling again.
            deviceLoaded = null;
            rozborForm.tbDateTime.Tag = null;
            rozborForm.UserControlOnLoaded(null, null);
        }
        /// <summary>
        /// zpracuje klávesu z formuláře (posun mezi položkami, výběr možností položky)
        /// </summary>
        private void ProcessAction(Key key)
        {
            switch (key)
            {
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                    // Up and Left move focus to the previous element, Right and Down to the next,
                    // starting from the element with keyboard focus; if no UIElement has focus,
                    // nothing moves.
                    TraversalRequest request = new TraversalRequest((key == Key.Up || key == Key.Left) ? FocusNavigationDirection.Previous : FocusNavigationDirection.Next);
                    UIElement focused = Keyboard.FocusedElement as UIElement;
                    if (focused != null)
                        focused.MoveFocus(request);
                    break;
                case Key.Return:
                    // Return opens options only for a focused box with an entry in textyDoPolozek,
                    // keyed by its name without "tb"; a focused tbPSC, for example, looks up
                    // "PSC".
                    if ((rozborForm.TextBoxFocused != null) && textyDoPolozek.ContainsKey(rozborForm.TextBoxFocused.Name.Substring(2)))
                    {
                        // The dialog is created once and reused. Its width is the first grid
                        // column × OptionsSize, its height is 70 % of the primary screen height,
                        // and the main window owns it.
                        if (dlgMoznosti == null)
                        {
                            dlgMoznosti = new TaskRozborMoznosti();
                            dlgMoznosti.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            dlgMoznosti.Width = TaskGridGlobal.ColumnDefinitions[0].ActualWidth * TaskSetup.OptionsSize;
                            dlgMoznosti.Height = SystemParameters.PrimaryScreenHeight * 0.7;
                            dlgMoznosti.Owner = iFramework.WinMain;
                        }
                        // Each opening refreshes edit mode, touch time, title and option list for
                        // the current field, because the reused dialog may still hold another
                        // field's list.
                        dlgMoznosti.ModeEdit = TaskSetup.EditEnable;
                        dlgMoznosti.TouchTime = TaskSetup.TouchTime;
                        dlgMoznosti.TextTitle = rozborForm.TextBoxFocused.Name.Substring(2);
                        dlgMoznosti.Polozky = textyDoPolozek[rozborForm.TextBoxFocused.Name.Substring(2)];
                        // The UI thread sleeps 200 ms before the dialog is shown. ShowDialog
                        // blocks until the dialog closes, and DlgMoznostiClosed is then called
                        // directly with null arguments.
                        Thread.Sleep(200);
                        dlgMoznosti.ShowDialog();
                        DlgMoznostiClosed(null, null);
                    }
                    break;
            }
        }
        /// <summary>
        /// po zavření výběru možností zapíše vybranou možnost do položky
        /// </summary>
        private void DlgMoznostiClosed(object sender, EventArgs e)
        {
            // After an OK result the chosen option replaces the box text, and "---" clears it;
            // otherwise the text stays. Either way, focus returns to the box with the caret at the
            // end.
            if (dlgMoznosti.ResultOK)
            {
                if (dlgMoznosti.Polozka != "---")
                    rozborForm.TextBoxFocused.Text = dlgMoznosti.Polozka;
                else
                    rozborForm.TextBoxFocused.Text = string.Empty;
            }
            rozborForm.TextBoxFocused.Focus();
            rozborForm.TextBoxFocused.SelectionStart = rozborForm.TextBoxFocused.Text.Length;
            //dopočet celkové šířky fúze
            if (rozborForm.TextBoxFocused.Name.Substring(2) == "FuzeSirkaOd" || rozborForm.TextBoxFocused.Name.Substring(2) == "FuzeSirkaDo")
            {
                // When the edited box is FuzeSirkaOd or FuzeSirkaDo, tbFuzeSirkaCelkem gets Do
                // minus Od; for example "10°" and "35°" give "25°". A '°' at either end is trimmed
                // before parsing as short. An empty, non-numeric or out-of-range value in either
                // box shows "-".
                bool parsedOK = true;
                int sirkaOd = 0;
                int sirkaDo = 0;
                try { sirkaOd = short.Parse(rozborForm.tbFuzeSirkaOd.Text.Trim('°')); }
                catch { parsedOK = false; }
                try { sirkaDo = short.Parse(rozborForm.tbFuzeSirkaDo.Text.Trim('°')); }
                catch { parsedOK = false; }
                if (!parsedOK)
                    rozborForm.tbFuzeSirkaCelkem.Text = "-";
                else
                    rozborForm.tbFuzeSirkaCelkem.Text = (sirkaDo - sirkaOd).ToString() + "°";
            }
            // Changed from the dialog causes ItemsRozbor.txt to be rewritten with the current
            // option lists.
            if (dlgMoznosti.Changed)
                WriteItemsRozborToFile();
        }
        /// <summary>
        /// připraví formulář pro tisk a vytiskne ho
        /// </summary>
        private void PrintBegin()
        {
            // The print job name joins surname, first name and the identifier with '/' replaced by
            // '-', so "ab/cd" becomes "ab-cd". The current time follows in brackets in the Czech
            // full format. Blank parts become a single space, and Trim removes the spaces left at
            // the ends.
            string rodneCislo = rozborForm.tbRodneCislo.Text.Replace("/", "-");
            string printName = (!string.IsNullOrWhiteSpace(rozborForm.tbPrijmeni.Text) ? rozborForm.tbPrijmeni.Text : " ") + " " +
                               (!string.IsNullOrWhiteSpace(rozborForm.tbJmeno.Text) ? rozborForm.tbJmeno.Text : " ") + " " +
                               (!string.IsNullOrWhiteSpace(rodneCislo) ? rodneCislo : " ") +
                               "  [" + TimeUtil01.DateTimeToString(DateTime.Now, TimeUtil01.EnumDateTimeFormat.DateTimeFull, TimeUtil01.EnumDateTimeLang.LangCzech) + "]";
            printName = printName.Trim();
            // For printing, the date picker is hidden and every TextBox gets the print colours;
            // the grid margin is set from PrintBorderSize only when the print dialog is confirmed.
            rozborForm.datePickerRozbor.Visibility = Visibility.Collapsed;
            foreach (TextBox textBox in GUIComponents.FindVisualChildren<TextBox>(rozborForm.MainGrid))
            {
                textBox.Background = Constants.listBoxColorPrint;
                textBox.BorderBrush = Constants.listBoxColorBorderPrint;
            }
            rozborForm.MainScroll.ScrollToVerticalOffset(0);
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                rozborForm.MainGrid.Margin = new Thickness(TaskSetup.PrintBorderSize);
                printDialog.PrintVisual(rozborForm.MainGrid, printName);
            }
            // PrintEnd runs whether or not the print dialog was confirmed.
            PrintEnd();
        }
        /// <summary>
        /// vrátí formulář po tisku do původního stavu
        /// </summary>
        private void PrintEnd()
        {
            // Restores the default box backgrounds, the date picker and a zero margin, then
            // TaskOnSizeChange applies the scale and frame size again.
            foreach (TextBox textBox in GUIComponents.FindVisualChildren<TextBox>(rozborForm.MainGrid))
                textBox.Background = Constants.listBoxColorDefault;
            rozborForm.datePickerRozbor.Visibility = Visibility.Visible;
            rozborForm.MainGrid.Margin = new Thickness(0);
            TaskOnSizeChange();
        }
        /// <summary>
        /// doplní informace o ordinaci a lékaři z nastavení
        /// </summary>
        private void InfoTexts()
        {
            // A missing or blank setting is shown as "-----" in its info box.
            if (rozborForm == null)
                return;
            rozborForm.tbInfoOrdinace.Text = !string.IsNullOrWhiteSpace(TaskSetup.OrdinationName) ? TaskSetup.OrdinationName : "-----";
            rozborForm.tbInfoAdresa.Text = !string.IsNullOrWhiteSpace(TaskSetup.OrdinationAddress) ? TaskSetup.OrdinationAddress : "-----";
            rozborForm.tbDoctor.Text = !string.IsNullOrWhiteSpace(TaskSetup.DoctorName) ? TaskSetup.DoctorName : "-----";
        }

        /// <summary>
        /// formátový dokument pro obsah schranky
        /// </summary>
        public class ItemsToText
        {
            /// <summary>
            /// Defines the XML shape of TextCopyFormat.txt, which Copy loads with
            /// LoadFileAsXmlClass: an Items element holding Item elements with Item, Pos, Text and
            /// Flags attributes.
            /// </summary>
            [System.Xml.Serialization.XmlArray("Items")]
            [System.Xml.Serialization.XmlArrayItem("Item")]
            public List<ItemToText> items = new List<ItemToText>();
        }
        /// <summary>
        /// jeden item formátu položky do schránky
        /// </summary>
        public class ItemToText
        {
            /// <summary>
            /// Item is the form field name without "tb", Pos the column where the field starts,
            /// Text its label, and Flags an EnumFlags value whose KonecRadku bit ends the line in
            /// Copy.
            /// </summary>
            [System.Xml.Serialization.XmlAttribute("Item")]
            public string Item { get; set; }
            [System.Xml.Serialization.XmlAttribute("Pos")]
            public int Pos { get; set; }
            [System.Xml.Serialization.XmlAttribute("Text")]
            public string Text { get; set; }
            [System.Xml.Serialization.XmlAttribute("Flags")]
            public EnumFlags Flags { get; set; }
            /// <summary>
            /// možné symbolické konstanty
            /// </summary>
            public enum EnumFlags
            {
                /// <summary>
                /// nic
                /// </summary>
                Nic = 0x0000,
                /// <summary>
                /// konec lajny textu
                /// </summary>
                KonecRadku = 0x0001,
            }
        }
    }
}
