/*
 * Holds the configuration, texts and user state of a running application and hands them to tasks
 * through IFrameworkTask. ConfigLoad has to run first: it replaces the default configuration
 * objects, creates the two file storages, fills the shared text table, then loads the user setups
 * and checks the user. Texts live in one static dictionary of sections, so every instance and the
 * static GetText helpers see the same table. Data for the server is serialized and written to the
 * user storage. The task button members act on the panels of mainGUI once the window has set it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using EvtaDor.FileStorage;
using FrameworkClasses.Config;
using UniversalDataV4.PersonalInfo;
using XUtils.DirsAndFiles;
using XUtils.Setup;
using XUtils.Xml;

namespace FrameworkClasses.Common
{
    /// <summary>
    /// Jadro frameworku: konfigurace a texty, cesty, setupy uzivatele, kontrola uzivatele, data na server.
    /// Okno aplikace ho vytvori, zavola ConfigLoad, nastavi WinMain a mainGUI a preda ho modulu (IModulesMain.Init).
    /// AskAction a Uspora jsou veci okna - okno je prepise (virtual).
    /// </summary>
    public class FrameworkCommon : IFrameworkTask
    {
        #region //  definice promennych --------------------------------------------------------------------

        /// <summary>
        /// Chooses what GetText returns for a key found in no section. GetTextToControl uses NNN,
        /// so a missing text leaves the control as it is.
        /// </summary>
        public enum EnumGetText
        {
            /// <summary>
            /// chybejici text vrati null
            /// </summary>
            NNN,
            /// <summary>
            /// chybejici text vrati "[klic]"
            /// </summary>
            KeyInBrackes
        }

        public enum EnumPathParams
        {
            None
        }

        // texty: sekce -> klic -> text
        static Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// The default objects keep members readable before ConfigLoad, which replaces appConfig,
        /// appConfigSetup and mainConfig with the loaded ones.
        /// </summary>
        public AppConfigMain appConfig = new AppConfigMain();
        public AppConfigSetup appConfigSetup = new AppConfigSetup();
        public ConfigMain mainConfig = new ConfigMain();
        /// <summary>
        /// Stays null until ConfigLoad reads the task configuration.
        /// </summary>
        public FrmModuleTasksConfig tasksInModule = null;

        /// <summary>
        /// UserSetupsLoad sets InPath to the setup directory before loading, so until then this
        /// object carries only its file name and location type.
        /// </summary>
        public SetupWrapper<SetupServer> userSetupCommun = new SetupWrapper<SetupServer>(isExeVersion: true)
        {
            FileName = @"UserSetupCommun",
            LocationType = SpecialDirs.EnumLocationType.SecretFolderAppData,
        };
        /// <summary>
        /// Returns the shared FrameworkStatic setup, so changes made through it are seen by
        /// everything else that uses FrameworkStatic.
        /// </summary>
        public SetupWrapper<SupVisionInfo> userSetupInfo { get { return FrameworkStatic.SetupInfo; } }

        /// <summary>
        /// Refreshed to the current time on every read of DateTimeActual.
        /// </summary>
        public DateTime dateTimeActual = DateTime.Now;

        /// <summary>
        /// Panely okna (nastavi okno), v nich jsou buttony tasku s Tag = nazev buttonu
        /// </summary>
        public MainGUI mainGUI = null;

        /// <summary>
        /// Both storages stay null until ConfigLoad creates them, so the members that load texts or
        /// send data depend on that order.
        /// </summary>
        IFileStorage serverAppDataFiles = null;
        IFileStorage serverUserDataFiles = null;
        /// <summary>
        /// Holds the last value given to InputEnable, even while mainGUI is not yet set.
        /// </summary>
        bool inputEnable = true;

        #endregion

        #region // konfigurace a texty --------------------------------------------------------------------

        /// <summary>
        /// Nacte AppConfigMain (lokalni soubor, relativne k adresari programu), z ServerAppDataFiles ConfigMain, texty a konfiguraci tasku modulu,
        /// pak setupy uzivatele a kontrolu uzivatele.
        /// </summary>
        public async Task ConfigLoad(string appConfigFile)
        {
            // A relative name is taken from the program directory. A rooted one is kept, because
            // Path.Combine returns a rooted second part as it is.
            appConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, appConfigFile);
            appConfig = XmlSerialization.XmlFileToClass<AppConfigMain>(appConfigFile);
            // The first entry of the pipe-separated list is the active language: "cs|en" gives
            // "cs", and a list without '|' is used whole after trimming.
            appConfig.appLanguageActual = appConfig.appLanguages.Split('|')[0].Trim();
            if (!string.IsNullOrWhiteSpace(appConfig.appSetupName))
            {
                // The setup file is looked for in the same directory as the application config
                // file.
                appConfigSetup = XmlSerialization.XmlFileToClass<AppConfigSetup>(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(appConfigFile)), appConfig.appSetupName));
            }

            // soubory aplikace v lokalnim adresari AppFilesDataPath (ulohy je otviraji i lokalni cestou),
            // data uzivatele na serveru (adresa z AppFilesDataPath nebo FILESERVICE_URL), jinak tamtez
            serverAppDataFiles = new FileStorageLocal(appConfig.appFilesDataPath);
            // Application files always use FileStorageLocal. User data may instead go to an HTTP
            // server, as chosen by FileStorage.
            serverUserDataFiles = FileStorage(EvtaDor.Server.HttpServeDirAndFileUtils.EnumStorageLocation.HttpServerUserFromPc);

            // The empty path reads the main config from the root of the application data
            // directory.
            mainConfig = await serverAppDataFiles.LoadFileAsXmlClass<ConfigMain>(string.Empty, appConfig.appConfigName);

            // Framework texts load before module texts. A module line with the same section and
            // key overwrites the framework text in the static table.
            await TextsLoad(mainConfig.frameworkTextsFile);
            await TextsLoad(mainConfig.moduleTextsFile);

            // Each task in every block, group and section gets its own texts file loaded. Blocks
            // without tasks are skipped, and OfType drops items that are not FrmTaskConfig.
            tasksInModule = await serverAppDataFiles.LoadFileAsXmlClass<FrmModuleTasksConfig>(string.Empty, mainConfig.moduleItems);
            foreach (FrmSection section in tasksInModule.sections)
            {
                foreach (FrmGroup group in section.groups)
                {
                    foreach (FrmBlock block in group.blocks)
                    {
                        if (block.tasks == null) continue;
                        foreach (FrmTaskConfig task in block.tasks.OfType<FrmTaskConfig>())
                        {
                            await TextsLoad(task.Texts);
                        }
                    }
                }
            }

            // Setups load before the user check, because UserCheck reads userSetupCommun.Items.
            // UserSetupsLoad copies the target area and location from mainConfig, which is loaded
            // above.
            UserSetupsLoad();
            UserCheck();
        }

        IFileStorage FileStorage(EvtaDor.Server.HttpServeDirAndFileUtils.EnumStorageLocation storageLocation)
        {
            if (appConfig.appFilesDataPath.StartsWith("http", StringComparison.OrdinalIgnoreCase)
                || !string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable(EvtaDor.Server.HttpServeDirAndFileUtils.UrlSettingName)))
            {
                return new EvtaDor.Server.HttpServeDirAndFileUtils(storageLocation, appConfig.appFilesDataPath);
            }
            return new FileStorageLocal(appConfig.appFilesDataPath);
        }

        /// <summary>
        /// Nacte soubor textu z ServerAppDataFiles (bez pripony s jazykem a .txt)
        /// </summary>
        public async Task TextsLoad(string file)
        {
            // Blank names are skipped, so optional texts entries in the configuration may be left
            // empty.
            if (string.IsNullOrWhiteSpace(file)) return;
            if (string.IsNullOrEmpty(Path.GetExtension(file)))
            {
                // A name without an extension gets the language and .txt: Texts\Framework with
                // language cs becomes Texts\Framework_cs.txt, read from directory Texts as file
                // Framework_cs.txt.
                file = GetFileNameWithLanguageAndExtension(file, EnumExtensionType.TXT);
            }
            // Reads through ServerAppDataFiles, which is null until ConfigLoad has created it.
            TextsFromString(await ServerAppDataFiles.LoadFileAsText(Path.GetDirectoryName(file), Path.GetFileName(file)));
        }

        /// <summary>
        /// Texty ve tvaru: [Sekce] a pod ni radky klic=text (\n je novy radek), radky s ';' na zacatku jsou poznamky
        /// </summary>
        public static void TextsFromString(string data)
        {
            // Lines before the first [Section] header are stored under the empty section name.
            string section = string.Empty;
            // Splitting on both CR and LF with empty entries removed accepts Windows and Unix line
            // ends alike.
            foreach (string line in data.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string lineText = line.Trim();
                if (lineText.Length == 0 || lineText.StartsWith(";")) continue;
                if (lineText.StartsWith("[") && lineText.EndsWith("]"))
                {
                    // "[ Main ]" sets the section to "Main".
                    section = lineText.Substring(1, lineText.Length - 2).Trim();
                    continue;
                }
                int pos = lineText.IndexOf('=');
                // Lines with no '=' are ignored, and so are lines with '=' first, which would give
                // an empty key.
                if (pos <= 0) continue;
                if (!texts.ContainsKey(section))
                {
                    texts[section] = new Dictionary<string, string>();
                }
                string key = lineText.Substring(0, pos).Trim();
                // Only the first '=' splits: "a=b=c" gives key a and text b=c. The two characters
                // \n inside the text become a real line break.
                string text = lineText.Substring(pos + 1).Trim().Replace("\\n", "\n");
                // A repeated key in the same section replaces the earlier text, so later files
                // win.
                texts[section][key] = text;
                // texty controlu v konfiguracnich strankach (LanguagesTexts.ToControl)
                EvtaDor.Collections.LanguagesTexts.texts.Add(section, key, text);
            }
        }

        /// <summary>
        /// Text podle klice (nejprve prefix+klic, pak klic) v sekci, pokud v ni neni, tak v ostatnich sekcich.
        /// Prazdny klic vrati "".
        /// </summary>
        public static string GetText(string key, string section = null, string prefix = null, object obj = null, EnumGetText getText = EnumGetText.KeyInBrackes)
        {
            // An empty or null key returns the empty string in both EnumGetText modes.
            if (string.IsNullOrEmpty(key)) return string.Empty;

            // The prefixed key is tried first: prefix btn and key Save look for btnSave, then
            // Save. With a null prefix, both lookups use the same key.
            string text = TextFind(section, prefix + key) ?? TextFind(section, key);
            if (text == null)
            {
                // With KeyInBrackes, a missing Save comes back as [Save], so missing texts show up
                // visibly in the window.
                return getText == EnumGetText.KeyInBrackes ? "[" + key + "]" : null;
            }
            return text;
        }

        static string TextFind(string section, string key)
        {
            Dictionary<string, string> sectionTexts;
            string text;
            // The given section is tried first. A null section goes straight to the search over
            // all sections.
            if (section != null && texts.TryGetValue(section, out sectionTexts) && sectionTexts.TryGetValue(key, out text))
            {
                return text;
            }
            // The fallback returns the key from whichever section the dictionary enumerates first.
            // When the same key is in several sections, the result does not follow the order of
            // sections in the files.
            foreach (Dictionary<string, string> sectionTextsOther in texts.Values)
            {
                if (sectionTextsOther.TryGetValue(key, out text))
                {
                    return text;
                }
            }
            return null;
        }

        /// <summary>
        /// Text do controlu podle jeho jmena (Header nebo Content)
        /// </summary>
        public static void GetTextToControl(Control control, string section, string prefix = null)
        {
            // The control's Name is the key. NNN makes a missing text return null, so the control
            // keeps its current Header or Content.
            string text = GetText(control.Name, section, prefix, null, EnumGetText.NNN);
            if (text == null) return;
            // HeaderedContentControl derives from ContentControl, so it has to be tested first;
            // otherwise a headered control would get the text as Content. Controls of other types
            // are left unchanged.
            if (control is HeaderedContentControl)
            {
                ((HeaderedContentControl)control).Header = text;
            }
            else if (control is ContentControl)
            {
                ((ContentControl)control).Content = text;
            }
        }

        public string GetFileNameWithLanguageAndExtension(string fileNameBase, EnumExtensionType extensionType)
        {
            // Base Texts with language cs and TXT gives Texts_cs.txt. With no active language it
            // gives Texts.txt. The extension is the enum name in lower case.
            return fileNameBase + (string.IsNullOrWhiteSpace(appConfig.appLanguageActual) ? string.Empty : "_" + appConfig.appLanguageActual) + "." + extensionType.ToString().ToLower();
        }

        #endregion

        #region // cesty --------------------------------------------------------------------

        public string GetDirSpecial(FrameworkConstants.EnumDirSpecial dirType)
        {
            // Every dirType gives the same TasksSetup directory under the setup path.
            return Path.Combine(appConfig.appFilesSetupPath, "TasksSetup");
        }

        /// <summary>
        /// Cesta v ServerAppDataFiles: name[\Images]\dirs
        /// </summary>
        public string GetDataPathFile(FrameworkConstants.EnumDataPathType dataPathType, string name, string[] dirs)
        {
            // ModuleImages with name Mod and dirs {A, B} gives Mod\Images\A\B. Other types leave
            // out Images, and null dirs leave only the name.
            string path = name ?? string.Empty;
            if (dataPathType == FrameworkConstants.EnumDataPathType.ModuleImages)
            {
                path = Path.Combine(path, "Images");
            }
            if (dirs != null)
            {
                foreach (string dir in dirs)
                {
                    path = Path.Combine(path, dir);
                }
            }
            return path;
        }

        public string GetSetupPathFile(FrameworkConstants.EnumSetupPathType setupPathType, EnumPathParams pathParams, object obj, string dir)
        {
            // The result depends only on dir: it is the setup path joined with dir, or the setup
            // path alone when dir is null.
            return Path.Combine(appConfig.appFilesSetupPath, dir ?? string.Empty);
        }

        #endregion

        #region // setupy a kontrola uzivatele --------------------------------------------------------------------

        public void UserSetupsLoad()
        {
            // The static setups need their path before SetupLoad, and InPath must be set before
            // LoadOrCreate so the file is looked for in the setup directory.
            FrameworkStatic.SetupPath(appConfig.appFilesSetupPath);
            FrameworkStatic.SetupLoad();
            userSetupCommun.InPath = appConfig.appFilesSetupPath;
            userSetupCommun.LoadOrCreate(forceToCreate: false);
            // area a lokace jsou dane konfiguraci (dialog je ukazuje z ConfigMain)
            userSetupCommun.Items.targetArea = mainConfig.targetArea;
            userSetupCommun.Items.targetLocation = mainConfig.targetLocation;
        }

        public void UserSetupsSave()
        {
            // Saves the three static setups first, then the user server setup.
            FrameworkStatic.SetupInfo.Save();
            FrameworkStatic.SetupMonitor.Save();
            FrameworkStatic.SetupApp.Save();
            userSetupCommun.Save();
        }

        /// <summary>
        /// Kontrola kodu a hesla uzivatele (UserAndPswd) a blokovani ze serveru
        /// </summary>
        public void UserCheck()
        {
            // Needs the user setup loaded by UserSetupsLoad. Reading DateTimeActual here also
            // refreshes dateTimeActual.
            UserAndPswd.UserCheck(AppNameCode, DateTimeActual, userSetupCommun.Items);
            UserAndPerms.CheckUserPermissionFromServer(userSetupCommun.Items.userIdent, userSetupCommun.Items.userPswd);
        }

        /// <summary>
        /// Kod aplikace, prvni pismeno musi souhlasit s prvnim pismenem hesla
        /// </summary>
        public string AppNameCode { get { return mainConfig.appName.ToUpper(); } }

        #endregion

        #region // server --------------------------------------------------------------------

        public IFileStorage ServerAppDataFiles { get { return serverAppDataFiles; } }

        public IFileStorage ServerUserDataFiles { get { return serverUserDataFiles; } }

        public void DataToServerClass<T>(FrameworkConstants.EnumCommunWithServer sendToServer, string fileName = null, T data = null) where T : class, new()
        {
            // Forwards to DataToServer. The generic constraint only limits what callers may pass.
            DataToServer(sendToServer, fileName, data);
        }

        /// <summary>
        /// Data do ServerUserDataFiles: &lt;druh&gt;\&lt;user&gt;\&lt;fileName datum&gt;.xml, pokud je druh povolen v ConfigMain
        /// </summary>
        public async void DataToServer(FrameworkConstants.EnumCommunWithServer sendToServer, string fileName = null, object data = null)
        {
            // Does nothing unless the flag for this kind is set in settingsServer, and also does
            // nothing when data is null. Because the method is async void, the caller cannot await
            // it, so failures are caught here and shown in a message box.
            if ((mainConfig.settingsServer & sendToServer) == 0 || data == null) return;

            try
            {
                if (sendToServer == FrameworkConstants.EnumCommunWithServer.TechMsgUser)
                {
                    // For technical messages, the data is replaced by an SrvTechMsg that carries
                    // its ToString text and the file name.
                    data = new SrvTechMsg() { Text = data.ToString(), FileName = fileName };
                }
                if (data is SrvInfoBase)
                {
                    // Objects derived from SrvInfoBase get program, configuration and user details
                    // filled in before serialization.
                    SrvInfoFill((SrvInfoBase)data);
                }
                // Strings are stored as given. Any other object is serialized to XML using its
                // runtime type.
                string text = data as string;
                if (text == null)
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(data.GetType());
                    using (StringWriter stringWriter = new StringWriter())
                    {
                        xmlSerializer.Serialize(stringWriter, data);
                        text = stringWriter.ToString();
                    }
                }
                // The file goes to <kind>\<uniform user ident>. Its name is fileName, or the kind
                // name when fileName is null, then a space, the local time as yyyy-MM-dd HH-mm-ss,
                // then .xml. Hyphens keep the time valid in a Windows file name, where colons are
                // not allowed. Two sends with the same name and kind within one second get the
                // same file name.
                await ServerUserDataFiles.StoreFileAsText(Path.Combine(sendToServer.ToString(), UserIdentUniform),
                    (fileName ?? sendToServer.ToString()) + " " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".xml", text);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Server - " + sendToServer.ToString());
            }
        }

        void SrvInfoFill(SrvInfoBase srvInfo)
        {
            // Assembly.GetEntryAssembly can return null, for example when the process was started
            // from unmanaged code, and AssemblyApplication can also be set to null. In that case
            // both program fields fall back to empty.
            srvInfo.ProgName = AssemblyApplication != null ? AssemblyApplication.GetName().Name : string.Empty;
            srvInfo.ProgVer = AssemblyApplication != null ? AssemblyApplication.GetName().Version.ToString() : string.Empty;
            srvInfo.ProjName = mainConfig.configName;
            srvInfo.AppName = mainConfig.appName;
            srvInfo.AppCode = AppNameCode;
            srvInfo.AppLang = appConfig.appLanguageActual;
            srvInfo.TargetArea = TargetArea;
            srvInfo.TargetLoc = TargetLocation;
            srvInfo.UserIdent = UserIdentUniform;
            // The stored password passes through GetUserPswFirstPart before it is set.
            srvInfo.UserPswd = UserAndPswd.GetUserPswFirstPart(userSetupCommun.Items.userPswd);
        }

        #endregion

        #region // IFrameworkTask --------------------------------------------------------------------

        /// <summary>
        /// True when any communication kind is enabled.
        /// </summary>
        public bool ServerCommunEnabled { get { return mainConfig.settingsServer != FrameworkConstants.EnumCommunWithServer.None; } }

        /// <summary>
        /// Requires both the stored logged-in flag and a current user state of at least LoggedOK.
        /// </summary>
        public bool UserLoggedYes { get { return userSetupCommun.Items.userLoggedYes && UserAndPswd.actualUserState >= FrameworkConstsBase.EnumUserState.LoggedOK; } }

        public bool UserDataSend { get { return userSetupCommun.Items.userDataSend; } }

        public string UserIdent { get { return userSetupCommun.Items.userIdent; } }

        /// <summary>
        /// A null ident is treated as empty before GetOnlyValidItems filters it. DataToServer uses
        /// this form as the user directory name.
        /// </summary>
        public string UserIdentUniform { get { return UserAndPswd.GetOnlyValidItems(UserIdent ?? string.Empty, true, false); } }

        public string TargetArea { get { return userSetupCommun.Items.targetArea; } }

        public string TargetLocation { get { return userSetupCommun.Items.targetLocation; } }

        public SupVisionInfo SupVisionInfo { get { return userSetupInfo.Items; } }

        public SetupMonitor SetupMonitor { get { return FrameworkStatic.SetupMonitor.Items; } }

        /// <summary>
        /// The two masks split actualUserType into the user type bits and the extra group bits.
        /// </summary>
        public FrameworkConstsBase.EnumUserType UserType { get { return UserAndPswd.actualUserType & FrameworkConstsBase.EnumUserType.UserTypeMask; } }

        public FrameworkConstsBase.EnumUserType UserExtraGroups { get { return UserAndPswd.actualUserType & FrameworkConstsBase.EnumUserType.ExtraGroupsMask; } }

        public SpecialDirs.EnumLocationType TaskSetupLocation { get { return appConfigSetup.setupLocationUser; } }

        public AppConfigMain AppSetupLocal { get { return appConfig; } }

        public SetupServer ServerSetup { get { return userSetupCommun.Items; } }

        /// <summary>
        /// Reading this property has a side effect: it stores the current time in dateTimeActual
        /// and returns it.
        /// </summary>
        public DateTime DateTimeActual { get { return dateTimeActual = DateTime.Now; } }

        public FrmModuleTasksConfig TasksInModule { get { return tasksInModule; } }

        public ConfigMain ConfigMain { get { return mainConfig; } }

        /// <summary>
        /// Defaults to the entry assembly. SrvInfoFill reads it for the program name and version.
        /// </summary>
        public Assembly AssemblyApplication { get; set; } = Assembly.GetEntryAssembly();

        public Window WinMain { get; set; }

        /// <summary>
        /// Autory tasku framework nevede (nikdo se na ne nepta)
        /// </summary>
        public string GetAuthorItems(string taskIdent, FrameworkConstants.EnumAutorType autorType)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Pozadavek tasku na okno (napr. znovu vytvorit buttony tasku) - okno prepise
        /// </summary>
        public virtual void AskAction(EnumFrameworkAskAction askAction)
        {
        }

        /// <summary>
        /// Uspora (volna casova session) - okno prepise
        /// </summary>
        public virtual void Uspora(bool usporaYes = false)
        {
        }

        /// <summary>
        /// Povoleni vstupu do celeho okna
        /// </summary>
        public virtual bool InputEnable
        {
            get { return inputEnable; }
            set
            {
                // The value is stored first. It reaches the window only when mainGUI and its
                // panelTotal exist, and this class does not apply it again later.
                inputEnable = value;
                if (mainGUI != null && mainGUI.panelTotal != null)
                {
                    mainGUI.panelTotal.IsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Stav buttonu tasku podle jejich Tag. VisibleStateToActiveState a SelectFirst: prvni nazev je aktivni (Bold),
        /// skupina jsou ostatni nazvy (SelectFirst: vsechny).
        /// </summary>
        public virtual bool ControlButtonsState(EnumControlButtonState controlButtonState, params string[] buttonsNames)
        {
            // Returns false when no names are given. Otherwise returns whether at least one task
            // button matched.
            if (buttonsNames == null || buttonsNames.Length == 0) return false;

            bool found = false;
            foreach (Button button in TaskButtons(EnumNumber.First | EnumNumber.Second))
            {
                string name = button.Tag as string;
                // VisibleStateToActiveState matches only the names after the first one, while
                // every other state matches all given names. For names {A, B, C}, that mode
                // touches buttons B and C, and the other states touch A, B and C.
                bool inGroup = controlButtonState == EnumControlButtonState.VisibleStateToActiveState
                    ? Array.IndexOf(buttonsNames, name, 1) >= 1 : Array.IndexOf(buttonsNames, name) >= 0;
                if (!inGroup) continue;

                found = true;
                switch (controlButtonState)
                {
                    // Normal restores all three properties: enabled, visible and normal font
                    // weight.
                    case EnumControlButtonState.Normal:
                        button.IsEnabled = true;
                        button.Visibility = Visibility.Visible;
                        button.FontWeight = FontWeights.Normal;
                        break;
                    case EnumControlButtonState.EnableOn:
                        button.IsEnabled = true;
                        break;
                    case EnumControlButtonState.EnableOff:
                        button.IsEnabled = false;
                        break;
                    case EnumControlButtonState.VisibleOn:
                        button.Visibility = Visibility.Visible;
                        break;
                    case EnumControlButtonState.VisibleOff:
                        // Collapsed also frees the button's space in the panel, unlike Hidden.
                        button.Visibility = Visibility.Collapsed;
                        break;
                    case EnumControlButtonState.SelectFirst:
                    case EnumControlButtonState.VisibleStateToActiveState:
                        // For SelectFirst with {A, B, C}, button A becomes bold and B and C become
                        // normal.
                        button.FontWeight = name == buttonsNames[0] ? FontWeights.Bold : FontWeights.Normal;
                        break;
                }
            }
            return found;
        }

        /// <summary>
        /// Povoleni / zakazani rady buttonu tasku (First = StackPanelButtons, Second = StackPanelButtons2)
        /// </summary>
        public virtual void ButtonsSetEnable(EnumNumber rowNumber, bool enable)
        {
            // rowNumber is a flag value, so First | Second changes both rows.
            foreach (Button button in TaskButtons(rowNumber))
            {
                button.IsEnabled = enable;
            }
        }

        List<Button> TaskButtons(EnumNumber rowNumbers)
        {
            List<Button> buttons = new List<Button>();
            // An empty list comes back until the window has set mainGUI and its task panel, so the
            // button members do nothing before then.
            if (mainGUI == null || mainGUI.panelTaskControl == null) return buttons;
            if ((rowNumbers & EnumNumber.First) != 0)
            {
                // Only Button children are collected, and first-row buttons come before second-row
                // buttons.
                buttons.AddRange(mainGUI.panelTaskControl.StackPanelButtons.Children.OfType<Button>());
            }
            if ((rowNumbers & EnumNumber.Second) != 0)
            {
                buttons.AddRange(mainGUI.panelTaskControl.StackPanelButtons2.Children.OfType<Button>());
            }
            return buttons;
        }

        #endregion
    }
}
