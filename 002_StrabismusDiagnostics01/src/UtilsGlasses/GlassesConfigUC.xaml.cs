/*
 * Settings panel that edits a GlassesSetup taken from a setup wrapper and shows preview swatches
 * for its background, left and right colors. SetValues must run first, because it stores the setup
 * object that every handler reads and writes and fills the spinners and combo boxes. Level changes
 * copy spinner values into the setup and recolor the swatches through GlassesColors.GetColor.
 * Changing the back color type resets the levels unless a one-shot flag set in SetValues
 * suppresses it, and GetValues copies the spinner levels back.
 */
using FrameworkClasses.Common;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using EvtaDor.DialogsSimple;
using EvtaDor.Enum;
using XUtils.GUIControls;
using XUtils.Graphics;
using XUtils.Setup;

namespace UtilsGlasses
{
    public partial class GlassesConfigUC : UserControl, ITabControlItemgInfoUserControl
    {
        private GlassesSetup glassesSetup = null;

        public GlassesConfigUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses the same text key as GlassesConsts.TextIdent.
        /// </summary>
        private void itemLoaded_Loaded(object sender, RoutedEventArgs e)
        {
            ((Control)sender).GetTextToControl("GS");
        }

        //-----------------------------------------
        // ITabControlItemUserControl

        public void SetValues(object obj)
        {
            // Keeps a reference to the wrapper's setup object, so handler edits change that object
            // directly.
            glassesSetup = ((SetupWrapper<GlassesSetup>)obj).Items;

            nudGlassesBackLevel.ValueInt = glassesSetup.glassesBackLevel;
            nudGlassesRightLevel.ValueInt = glassesSetup.glassesRightLevel;
            nudGlassesLeftLevel.ValueInt = glassesSetup.glassesLeftLevel;

            Enum02<GlassesSetup.EnumGlassesType>.ToComboBox(GlassesType, glassesSetup.glassesType, strKey => { return FrameworkClasses.Common.FrameworkCommon.GetText(strKey, GlassesConsts.TextIdent); });

            // Arms the one-shot flag. If filling the back color combo raises a selection change,
            // the next GlassesResetValues call keeps the levels just loaded.
            enumX = EnumX.NoResetValues;
            Enum02<GlassesSetup.EnumCackColorType>.ToComboBox(GlassBackColorType, glassesSetup.backColorType, strKey => { return FrameworkClasses.Common.FrameworkCommon.GetText(strKey, GlassesConsts.TextIdent); });
        }

        public void GetValues(object obj)
        {
            glassesSetup.glassesBackLevel = (byte)nudGlassesBackLevel.ValueInt;
            glassesSetup.glassesRightLevel = (byte)nudGlassesRightLevel.ValueInt;
            glassesSetup.glassesLeftLevel = (byte)nudGlassesLeftLevel.ValueInt;
        }

        private void GlassesTypeSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            glassesSetup.glassesType = Enum02<GlassesSetup.EnumGlassesType>.FromComboBox(GlassesType);

            GlassesSettings.Visibility = (glassesSetup.glassesType == GlassesSetup.EnumGlassesType.None) ? Visibility.Collapsed : Visibility.Visible;

            // Passes null arguments, which redraws the swatches without copying spinner values.
            if (Enum02<GlassesSetup.EnumGlassesType>.FromComboBox(GlassesType) != GlassesSetup.EnumGlassesType.None) GlassesLevelValueChange(null, null);
        }

        private void GlassesBackColorSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            glassesSetup.backColorType = Enum02<GlassesSetup.EnumCackColorType>.FromComboBox(GlassBackColorType);
            GlassesResetValues(sender, e);
        }

        private void GlassesLevelValueChange(object sender, PropertyChangedEventArgs e)
        {
            // Only a real spinner change, with both arguments set, copies the levels. Calls from
            // the other handlers pass a null argument and just redraw.
            if (sender != null && e != null)
            {
                glassesSetup.glassesBackLevel = (byte)nudGlassesBackLevel.ValueInt;
                glassesSetup.glassesRightLevel = (byte)nudGlassesRightLevel.ValueInt;
                glassesSetup.glassesLeftLevel = (byte)nudGlassesLeftLevel.ValueInt;
            }
            // Previews always use the Black back type, so Value never inverts here.
            BackgroundLevel.Fill = XUtils.Graphics.Brushes.GetSolidColorBrush(
                GlassesColors.GetColor(
                    glassesSetup,
                    GlassesColors.EnumBackType.Black,
                    GlassesColors.EnumColorType.Back));
            LeftLevel.Fill = XUtils.Graphics.Brushes.GetSolidColorBrush(
                GlassesColors.GetColor(
                    glassesSetup,
                    GlassesColors.EnumBackType.Black,
                    GlassesColors.EnumColorType.Left));
            RightLevel.Fill = XUtils.Graphics.Brushes.GetSolidColorBrush(
                GlassesColors.GetColor(
                    glassesSetup,
                    GlassesColors.EnumBackType.Black,
                    GlassesColors.EnumColorType.Right));
        }

        enum EnumX
        {
            None = 0,
            NoResetValues = 1
        }
        EnumX enumX = EnumX.None;

        private void GlassesResetValues(object sender, RoutedEventArgs e)
        {
            if (enumX.HasFlag(EnumX.NoResetValues))
            {
                // Subtracting 1 from NoResetValues leaves None, so the reset is skipped only once.
                enumX = enumX - (byte)EnumX.NoResetValues;
            }
            else
            {
                // Restores the same defaults GlassesSetup declares: back 0, left and right 100.
                nudGlassesBackLevel.ValueInt = 0;
                nudGlassesLeftLevel.ValueInt = nudGlassesRightLevel.ValueInt = 100;
                // The event argument is null, so this call only redraws and does not copy the
                // reset levels into the setup.
                GlassesLevelValueChange(new Object(), null); //in case GlassesLevelValueChange not trigered
            }
        }
    }
}
