/*
 * Code-behind for the Rozbor task's configuration control. ClassesToDlg takes a list of objects
 * and picks out the task setup and the framework task. SetValues fills the date/time file-name
 * format combo box from the setup, and GetValues writes the chosen value back. ClassesToDlg must
 * run first, because both methods do nothing while setup is null. The button handler opens a text
 * file from the task's program data folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using FrameworkClasses.Common;
using EvtaDor.Collections;
using EvtaDor.DialogsSimple;
using XUtils.Others;

namespace Module.Tasks.TaskRozbor
    {
    //-----------------------------------------------------------------------------
    public partial class TaskRozborConfig : ITabControlItemInfoUserControl
        {
        //-----------------------------------------------------------------------------
        private TaskRozborSetup setup;
        private IFrameworkTask iFrameworkTask;
        //-----------------------------------------------------------------------------
        public TaskRozborConfig()
            {
            InitializeComponent();
            }
        //-----------------------------------------------------------------------------
        //-----------------------------------------------------------------------------
        private void ItemLoaded( object sender, RoutedEventArgs e )
            {
            // Applies localized texts to the control that raised Loaded, using the "Rozbor" text
            // section.
            LanguagesTexts.texts.ToControl( ( Control )sender, "Rozbor", null );
            }
        //-----------------------------------------------------------------------------
        #region **************************************** methods ******************************
        //-----------------------------------------------------------------------------
        public void ClassesToDlg( List<object> objs )
            {
            try
                {
                // Any exception while extracting leaves setup null, which turns SetValues and
                // GetValues into no-ops.
                setup = ClassUtils01.GetClassFromList<TaskRozborSetup>( objs, 0 );
                // Binding the setup as DataContext lets XAML bindings read and write its
                // properties directly.
                DataContext = setup;
                }
            catch
                {
                setup = null;
                }

            // A separate try block keeps a failed task lookup from discarding an already found
            // setup.
            try
                {
                iFrameworkTask = ClassUtils01.GetClassFromList<IFrameworkTask>( objs, 0 );
                }
            catch
                {
                iFrameworkTask = null;
                }
            }
        //-----------------------------------------------------------------------------
        public void SetValues()
            {
            if ( setup != null )
                EvtaDor.Enum.Enum02<XUtils.Enums.EnumGlobal.EnumDateTimeFormatToFileName>.ToComboBox( cbDateTimeInFileName, setup.DateTimeFormatToFileName,
                    strKey => FrameworkCommon.GetText( strKey, "Rozbor" ), true );
            }
        //-----------------------------------------------------------------------------
        public void GetValues()
            {
            if ( setup != null )
                setup.DateTimeFormatToFileName = EvtaDor.Enum.Enum02<XUtils.Enums.EnumGlobal.EnumDateTimeFormatToFileName>.FromComboBox( cbDateTimeInFileName );
            }
        //-----------------------------------------------------------------------------
        #endregion

        //--------------------------------------------
        private void CtrlCFormatOnClick( object sender, RoutedEventArgs e )
            {
            // Builds the absolute path of TextCopyFormat.txt in the Rozbor subfolder of the
            // program data path and starts it, so the shell opens it with the application
            // associated with the file.
            System.Diagnostics.Process.Start( Path.GetFullPath( iFrameworkTask.ServerAppDataFiles.GetTotalStringPathAndFileName(
                iFrameworkTask.GetDataPathFile( FrameworkConstants.EnumDataPathType.AppProgram, string.Empty, new string[] { "Rozbor" } ),
                "TextCopyFormat.txt" ) ) );
            }
        //-----------------------------------------------------------------------------
        }
    //-----------------------------------------------------------------------------
    }
