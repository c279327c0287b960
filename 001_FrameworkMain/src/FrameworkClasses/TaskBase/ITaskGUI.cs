using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FrameworkClasses.Common;

namespace FrameworkClasses.TaskBase
{
    /// <summary>
    /// Contract between the framework main and one task module. The setter-only members let the
    /// host give the task its label, grid and framework reference; the task cannot read them back
    /// through this interface.
    /// </summary>
    public interface IModuleTask
    {
        TextBlock MainLabel { set; }
        string[] ControlButtonsToGUI(int row);
        Grid GridTaskGlobal { set;}

        /// <summary>
        /// Get-only map of the task's GUI items, keyed by EnumNumber. The same key type arrives as
        /// the number argument of the mouse callbacks.
        /// </summary>
        Dictionary<EnumNumber, TaskGUIItem> TaskGUIItems { get;  }
        IFrameworkTask Framework { set; }

        void StartUpParams(ModuleBase.TaskEntry taskEntry);
        /// <summary>
        /// Metody pro api od mainu, ktere se deji vyhradne s jedinym vlaknem.
        /// Kratke metody.
        /// </summary>
        void AppMainAction(FrameworkConstants.EnumAppAction appAction);
        /// <summary>
        /// Zmena velikosti panelu.
        /// Kratke metody.
        /// </summary>
        void AppSizeChange(FrameworkConstants.EnumSizeChange item);
        /// <summary>
        /// Mouse pohyb nad canvasem
        /// </summary>
        void AppMouseCanvasPosition(FrameworkConstants.EnumMouseAction mouseAction, Point position, EnumNumber number);
        /// <summary>
        /// Mouse rolovaci nad canvasem
        /// </summary>
        void AppMouseCanvasWheel(FrameworkConstants.EnumMouseAction mouseAction, int delta, EnumNumber number);
        /// <summary>
        /// Mouse pohyb nad Gridem
        /// </summary>
        void AppMouseGridPosition(FrameworkConstants.EnumMouseAction mouseAction, int col, int row, EnumNumber number);
        /// <summary>
        /// Virtualkey komenda - z Frameworku
        /// </summary>
        void AppKey(FrameworkConstants.EnumKeyAction keyAction, System.Windows.Input.Key key);
        /// <summary>
        /// Button komenda - z Frameworku
        /// </summary>
        void AppButton(string buttonName);
        /// <summary>
        /// Drop files.
        /// </summary>
        void AppDropFile(System.IO.FileInfo[] droppedFiles);
        
        /// <summary>
        /// Returns object because the items differ in type. Created is paired with
        /// TaskConstants.formatDate and Version with TaskConstants.VersionPackAge.
        /// </summary>
        object TaskDescItemGet(EnumTaskDescItem item);
    }

    /// <summary>
    /// Keys accepted by IModuleTask.TaskDescItemGet.
    /// </summary>
    public enum EnumTaskDescItem
    {
        Name, Desc, Author, Created, Version, InternalName
    }
}
