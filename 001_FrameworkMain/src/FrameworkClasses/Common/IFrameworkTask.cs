using System;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using UniversalDataV4.PersonalInfo;
using XUtils.DirsAndFiles;
using System.Reflection;
using EvtaDor.FileStorage;
using FrameworkClasses.Config;

namespace FrameworkClasses.Common
{
    //***************  Framework Globalni metody ***********************

    public interface IFrameworkTask 
    {
        /// <summary>
        /// True pokud ma frameworl pripojeni k serveru.
        /// To nezachovava informaci o tom, zda je user loginnut.
        /// </summary>
        bool ServerCommunEnabled { get;}
        /// <summary>
        /// True pokud user uspesne pripojen k serveru.
        /// </summary>
        bool UserLoggedYes { get;}
        /// <summary>
        /// True pokud pracujem podle SupVision Dat.
        /// </summary>
        bool UserDataSend { get;}
        /// <summary>
        /// Aktualni user
        /// </summary>
        string UserIdent { get;}
        /// <summary>
        /// Kanonicky User
        /// </summary>
        string UserIdentUniform { get;}
        /// <summary>
        /// Aktualni area
        /// </summary>
        string TargetArea { get;}
        /// <summary>
        /// Aktualni targetLocation
        /// </summary>
        string TargetLocation { get;}
        /// <summary>
        /// Data o pracovnim usili
        /// </summary>
        SupVisionInfo SupVisionInfo { get;}
        /// <summary>
        /// Info o serveru a UserIdent a Password
        /// </summary>
        SetupMonitor SetupMonitor { get;}
        /// <summary>
        /// Data o pravech usera
        /// </summary>
        FrameworkConstsBase.EnumUserType UserType { get;}
        /// <summary>
        /// Extra data aktualniho userID
        /// </summary>
        FrameworkConstsBase.EnumUserType UserExtraGroups { get;}
        /// <summary>
        /// Kde je nastaveni tasku
        /// </summary>
        SpecialDirs.EnumLocationType TaskSetupLocation { get;}
        /// <summary>
        /// Do AppData se zapisuji soubory, ktere lze nacist od aplikace. Jsou platne pro celou aplikaci a jeji tasky.
        /// </summary>
        IFileStorage ServerAppDataFiles { get;}
        /// <summary>
        /// Do UserData se zapisuji soubory, ktere urcuji nastaveni aplikace s konkretnim userem a jeho individualni nastaveni.
        /// </summary>
        IFileStorage ServerUserDataFiles { get;}
        /// <summary>
        /// Vrati nazev souboru s jazykem a priponou.
        /// </summary>
        string GetFileNameWithLanguageAndExtension(string fileNameBase, EnumExtensionType extensionType);
        /// <summary>
        /// Neduholezitejsi parametry aplikace, ktere je mozno a vhodne ukladat do aplikacniho souboru.
        /// </summary>
        AppConfigMain AppSetupLocal { get;}

        /// <summary>
        /// Zavola metody z Frameworku - vsechny buttony a enable a tasky k tasku
        /// </summary>
        void AskAction(EnumFrameworkAskAction askAction);
        /// <summary>
        /// Namepovano konkretni uzivateli z MenuSetup
        /// </summary>
        string GetAuthorItems(string taskIdent, FrameworkConstants.EnumAutorType autorType);
        /// <summary>
        /// Assembly aplikace
        /// </summary>
        Assembly AssemblyApplication { get; }
        /// <summary>
        /// Nastaveni Buttonu obecne
        /// </summary>
        bool ControlButtonsState(EnumControlButtonState controlButtonState, params string[] buttonsNames);
        /// <summary>
        /// Povoleni / zakazani cele rady buttonu tasku
        /// </summary>
        void ButtonsSetEnable(EnumNumber rowNumber, bool enable);
        /// <summary>
        /// Mala data
        /// </summary>
        void DataToServerClass<T>(FrameworkConstants.EnumCommunWithServer sendToServer, string fileName = null, T data = null) where T : class, new();
        /// <summary>
        /// Vellka data
        /// </summary>
        void DataToServer(FrameworkConstants.EnumCommunWithServer sendToServer, string fileName = null, object data = null);
        /// <summary>
        /// Info o serveru
        /// </summary>
        SetupServer ServerSetup { get;}
        /// <summary>
        /// Aktualni datum a cas
        /// </summary>
        DateTime DateTimeActual { get;}
        /// <summary>
        /// tu je volna casova session
        /// </summary>
        void Uspora(bool usporaYes = false);
        /// <summary>
        /// Hlavni okno aplikace
        /// </summary>
        Window WinMain { get; set; }
        /// <summary>
        /// Konfigurace tasku v modulu
        /// </summary>
        FrmModuleTasksConfig TasksInModule { get; }
        /// <summary>
        /// Povoleni vstupu
        /// </summary>
        bool InputEnable { get; set; }
        /// <summary>
        /// Vrati specialni adresar
        /// </summary>
        string GetDirSpecial(FrameworkConstants.EnumDirSpecial dirType);
        /// <summary>
        /// Vrati cestu k datum aplikace (v ServerAppDataFiles)
        /// </summary>
        string GetDataPathFile(FrameworkConstants.EnumDataPathType dataPathType, string name, string[] dirs);
        /// <summary>
        /// Vrati cestu k setupu (v adresari lokace setupu)
        /// </summary>
        string GetSetupPathFile(FrameworkConstants.EnumSetupPathType setupPathType, FrameworkCommon.EnumPathParams pathParams, object obj, string dir);
        /// <summary>
        /// Hlavni konfigurace
        /// </summary>
        ConfigMain ConfigMain { get; }
    }
    //***************  Konstanty ***********************
    public enum EnumFrameworkAskAction
    {
        /// <summary>
        /// Request codes passed to IFrameworkTask.AskAction; None is the zero default.
        /// </summary>
        None = 0,
        UpDateTaskControlButtons
    }

    /// <summary>
    /// Passed to ControlButtonsState together with the names of the buttons it applies to. Every
    /// member has an explicit value, so reordering members does not renumber them.
    /// </summary>
    public enum EnumControlButtonState
    {
        None = 0,
        Normal = 1,
        EnableOn = 2,
        EnableOff = 3,
        VisibleOn = 4,
        VisibleOff = 5,
        SelectFirst = 6,
        VisibleStateToActiveState = 7
    }

    /// <summary>
    /// Chooses the extension that GetFileNameWithLanguageAndExtension appends; None is the zero
    /// default.
    /// </summary>
    public enum EnumExtensionType
    {
        None = 0,
        TXT = 1,
        XML = 2,
        PDF = 3
    }


    /// <summary>
    /// Powers of two, so several GUI item kinds combine into one value, e.g. Grid | Canvas = 5.
    /// </summary>
    [Flags] 
    public enum EnumGUIItem
    {
        None = 0,
        Grid = 1,
        GridSplitter = 2,
        Canvas = 4,
        ViewPort3D = 8,
        ControlUser = 16
    }
    /// <summary>
    /// A flags enum in which LayoutUpdated is the only defined option.
    /// </summary>
    [Flags]
    public enum EnumGUIItemsParams
    {
        None = 0,
        LayoutUpdated = 1
    }

    /// <summary>
    /// Row selector for ButtonsSetEnable. The members are powers of two and can be combined, e.g.
    /// First | Third = 5.
    /// </summary>
    [Flags]
    public enum EnumNumber
    {
        None = 0,
        First = 1,
        Second = 2,
        Third = 4
    }
}
