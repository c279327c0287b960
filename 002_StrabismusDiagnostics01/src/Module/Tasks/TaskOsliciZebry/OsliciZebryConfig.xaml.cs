/*
 * Settings page that moves the values of a TaskOsliciZebrySetup into its controls and back.
 * ClassesToDlg has to come first: it takes the setup from position 0 of the given list, and on any
 * failure it leaves the setup null, which turns SetValues and GetValues into no-ops. SetValues
 * fills the numeric boxes, colour pickers and date format combo. GetValues writes the controls
 * back into the same setup object.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using EvtaDor.Enum;
using EvtaDor.Collections;
using EvtaDor.DialogsSimple;
using XUtils.Enums;
using XUtils.Others;
using FrameworkClasses.Common;

namespace Module.Tasks.TaskOsliciZebry
{
    /// <summary>
    /// Stranka nastaveni ulohy Oslici-Zebry (TaskOsliciZebrySetup): ClassesToDlg, SetValues, GetValues
    /// </summary>
    public partial class TaskOsliciZebryConfig : UserControl, ITabControlItemInfoUserControl
    {
        private TaskOsliciZebrySetup setup;

        public TaskOsliciZebryConfig()
        {
            InitializeComponent();
        }

        private void ItemLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded handler that fills the page's control texts from the Oslici-Zebry section.
            LanguagesTexts.texts.ToControl((FrameworkElement)sender, "Oslici-Zebry");
        }

        public void ClassesToDlg(List<Object> objs)
        {
            // The catch swallows every exception from GetClassFromList, so a wrong or short list
            // gives a page that shows and saves nothing.
            try { setup = ClassUtils01.GetClassFromList<TaskOsliciZebrySetup>(objs, 0); }
            catch { setup = null; }
        }

        public void SetValues()
        {
            if (setup == null)
                return;

            nudPatientDist.ValueInt = setup.PatientDist;
            // Colours are copied through the Color property of the setup's colour objects, in both
            // directions.
            cpBackgroundColor.SelectedColor = setup.BackgroundColor.Color;

            nudGraphTitleTextSize.ValueInt = setup.GraphTitleTextSize;
            nudGraphAxisTextSize.ValueInt = setup.GraphAxisTextSize;
            nudGraphLineWidthOP.ValueInt = setup.GraphLineWidthOP;
            cpGraphLineColorOP.SelectedColor = setup.GraphLineColorOP.Color;
            nudGraphLineWidthOL.ValueInt = setup.GraphLineWidthOL;
            cpGraphLineColorOL.SelectedColor = setup.GraphLineColorOL.Color;
            nudGraphLineWidthOPL.ValueInt = setup.GraphLineWidthOPL;
            cpGraphLineColorOPL.SelectedColor = setup.GraphLineColorOPL.Color;

            // The combo is filled from the EnumDateTimeFormatToFileName values and given the
            // current setup.DateTimeFormat. Item texts come from FrameworkCommon.GetText in the
            // Oslici-Zebry section, so a missing text shows as [key].
            Enum02<EnumGlobal.EnumDateTimeFormatToFileName>.ToComboBox(cbDateTimeInFileName, setup.DateTimeFormat,
                strKey => FrameworkCommon.GetText(strKey, "Oslici-Zebry"), true);
        }

        public void GetValues()
        {
            if (setup == null)
                return;

            setup.PatientDist = nudPatientDist.ValueInt;
            setup.BackgroundColor.Color = cpBackgroundColor.SelectedColor.Value;

            setup.GraphTitleTextSize = nudGraphTitleTextSize.ValueInt;
            setup.GraphAxisTextSize = nudGraphAxisTextSize.ValueInt;
            setup.GraphLineWidthOP = nudGraphLineWidthOP.ValueInt;
            setup.GraphLineColorOP.Color = cpGraphLineColorOP.SelectedColor.Value;
            setup.GraphLineWidthOL = nudGraphLineWidthOL.ValueInt;
            setup.GraphLineColorOL.Color = cpGraphLineColorOL.SelectedColor.Value;
            setup.GraphLineWidthOPL = nudGraphLineWidthOPL.ValueInt;
            setup.GraphLineColorOPL.Color = cpGraphLineColorOPL.SelectedColor.Value;

            // The chosen combo item is read back into DateTimeFormat.
            setup.DateTimeFormat = Enum02<EnumGlobal.EnumDateTimeFormatToFileName>.FromComboBox(cbDateTimeInFileName);
        }
    }
}
