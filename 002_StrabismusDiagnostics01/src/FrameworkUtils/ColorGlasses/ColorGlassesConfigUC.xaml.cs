/*
 * Provides the settings tab for colour glasses. Two combo boxes pick the glasses type and the
 * background type. Two sets of spinners edit the left, background and right colours, either as
 * brightness levels from 0 to 100 or as raw RGB bytes. Selection handlers write the chosen types
 * into the setup object handed in through ClassesToDlg, while the colour handlers write straight
 * into the shared GlassesMain.setup.Items and then call ValuesUpdate to repaint the swatches and
 * bring the other spinner set into step. The expected order is ClassesToDlg, then SetValues, then
 * GetValues to store the RGB-mode check box; GlassesMain.Init loads the shared setup from its
 * file.
 */
using FrameworkClasses.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Media;
using XUtils.DirsAndFiles;
using XUtils.Others;

namespace FrameworkUtils.ColorGlasses
{
    /// <summary>
    /// Interaction logic for ColorGlassesConfigUC.xaml
    /// </summary>
    public partial class ColorGlassesConfigUC : System.Windows.Controls.UserControl, EvtaDor.DialogsSimple.ITabControlItemInfoUserControl
    {
        /// <summary>
        /// Setup object taken from the first entry of the list given to ClassesToDlg; type
        /// selections are written here, and it is null if reading that entry threw.
        /// </summary>
        private GlassesSetup glassesSetup;
        /// <summary>
        /// True while SetValues fills the controls, so the selection handlers do not write those
        /// programmatic selections back.
        /// </summary>
        private bool init;

        public ColorGlassesConfigUC()
        {
            InitializeComponent();
        }
        private void itemLoaded_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Fills the sender's texts from the language table under the GlassesConsts.TextIdent
            // group.
            EvtaDor.Collections.LanguagesTexts.texts.ToControl((System.Windows.Controls.Control)sender, GlassesConsts.TextIdent, null);
        }
        public void ClassesToDlg(List<Object> objs)
        {
            try
            {
                // Expects index 0 of objs to be a SetupWrapper of GlassesSetup and keeps only its
                // Items; any exception while reading it leaves the field null.
                glassesSetup = ClassUtils01.GetClassFromList<XUtils.Setup.SetupWrapper<GlassesSetup>>(objs, 0).Items;
            }
            catch
            {
                glassesSetup = null;
            }
        }
        public void SetValues()
        {
            init = true;

            // Each combo is filled from its enum, with labels localized through GetText, and is
            // given the stored value.
            EvtaDor.Enum.Enum02<GlassesSetup.EnumGlassesType>.ToComboBox(GlassesType, glassesSetup.glassesType,
                strKey => FrameworkCommon.GetText(strKey, GlassesConsts.TextIdent, null, null), false);
            EvtaDor.Enum.Enum02<GlassesSetup.EnumColorBackType>.ToComboBox(GlassBackColorType, glassesSetup.ColorBackType,
                strKey => FrameworkCommon.GetText(strKey, GlassesConsts.TextIdent, null, null), false);
            cbSetByRGB.IsChecked = glassesSetup.SetByRGB;

            // Both flags, so the level spinners and the RGB spinners start in step with the stored
            // colours.
            ValuesUpdate(EnumToX.ToLevel | EnumToX.ToRGB);

            init = false;
        }
        public void GetValues()
        {
            // Only the check box is copied back here, because types and colours are already
            // written by the change handlers as the user edits.
            glassesSetup.SetByRGB = cbSetByRGB.IsChecked == true;
        }
        private void GlassesTypeSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // This runs before the init check, so when SetValues fills the combo the colour panel
            // still follows the stored type; it reads the field before the field is updated from
            // the combo.
            ColorSettings.Visibility = glassesSetup.glassesType == GlassesSetup.EnumGlassesType.None ?
                System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

            if (init) return;

            // Stores the user's choice and sets the panel visibility again for the new value.
            glassesSetup.glassesType = EvtaDor.Enum.Enum02<GlassesSetup.EnumGlassesType>.FromComboBox(GlassesType);
            ColorSettings.Visibility = glassesSetup.glassesType == GlassesSetup.EnumGlassesType.None ?
                System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

            // For any real glasses type, the colours are recomputed from the current level
            // spinners, because each type maps levels to different channels.
            if (EvtaDor.Enum.Enum02<GlassesSetup.EnumGlassesType>.FromComboBox(GlassesType) != GlassesSetup.EnumGlassesType.None)
                GlassesLevelChange(null, null);
        }                
        private void GlassesBackColorSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (init) return;

            glassesSetup.ColorBackType = EvtaDor.Enum.Enum02<GlassesSetup.EnumColorBackType>.FromComboBox(GlassBackColorType);

            // A null sender means a programmatic call, which stores the type but does not reset
            // the colours.
            if (sender == null) return;
            // Switching between black and white background resets the colours, because the mapping
            // from level to colour flips between the two.
            GlassesResetValues(sender, e);
        }
        private void GlassesResetValues(object sender, System.Windows.RoutedEventArgs e)
        {
            // Writes the default colours for the current background and glasses type into
            // GlassesMain.setup.Items.
            GlassesColors.Reset();

            // Back 0 and left/right 100 are the levels that SetColorFromLevel turns into the same
            // colours Reset has just set. For example, on a white background back 0 gives (100 −
            // 0) × 2.55 = 255, which is white.
            nudBackLevel.ValueInt = 0;
            nudLeftLevel.ValueInt = nudRightLevel.ValueInt = 100;

            // Refreshes the levels when RGB mode is off and the RGB spinners otherwise; a null
            // IsChecked also takes the RGB branch.
            ValuesUpdate(cbSetByRGB.IsChecked == false ? EnumToX.ToLevel : EnumToX.ToRGB);            
        }        
        private void GlassesLevelChange(object sender, PropertyChangedEventArgs e)
        {
            // Levels are read as 0–100 percentages. For example, left 40 on a black background
            // with red/green glasses gives red 102.
            GlassesColors.SetColorFromLevel((byte)nudLeftLevel.ValueInt, (byte)nudBackLevel.ValueInt, (byte)nudRightLevel.ValueInt);
            // Only the RGB spinners are rewritten, so the levels the user is editing are left
            // untouched.
            ValuesUpdate(EnumToX.ToRGB);
        }
        private void GlassesRGBChange(object sender, PropertyChangedEventArgs e)
        {
            // Each spinner value is cast to byte, so it must stay within 0–255; values outside
            // that range wrap instead of clamping.
            GlassesMain.setup.Items.ColorLeft.Color = System.Windows.Media.Color.FromRgb((byte)nudLeftR.ValueInt, (byte)nudLeftG.ValueInt, (byte)nudLeftB.ValueInt);
            GlassesMain.setup.Items.ColorBack.Color = System.Windows.Media.Color.FromRgb((byte)nudBackR.ValueInt, (byte)nudBackG.ValueInt, (byte)nudBackB.ValueInt);
            GlassesMain.setup.Items.ColorRight.Color = System.Windows.Media.Color.FromRgb((byte)nudRightR.ValueInt, (byte)nudRightG.ValueInt, (byte)nudRightB.ValueInt);

            // Recomputes the level spinners from the new colours and leaves the RGB spinners as
            // typed.
            ValuesUpdate(EnumToX.ToLevel);
        }
        /// <summary>
        /// Flags for ValuesUpdate; ToLevel | ToRGB updates both spinner sets.
        /// </summary>
        private enum EnumToX
        {
            None = 0,
            ToLevel = 1,
            ToRGB = 2
        }
        /// <summary>
        /// Always repaints the three swatches, then rewrites whichever spinner sets toX selects
        /// from GlassesMain.setup.Items, reversing the conversion in
        /// GlassesColors.SetColorFromLevel.
        /// </summary>
        private void ValuesUpdate(EnumToX toX)
        {
            BackgroundLevel.Fill = XUtils.Graphics.Brushes.GetSolidColorBrush(GlassesMain.setup.Items.ColorBack.Color);
            LeftLevel.Fill = XUtils.Graphics.Brushes.GetSolidColorBrush(GlassesMain.setup.Items.ColorLeft.Color);
            RightLevel.Fill = XUtils.Graphics.Brushes.GetSolidColorBrush(GlassesMain.setup.Items.ColorRight.Color);

            if (toX.HasFlag(EnumToX.ToLevel))
            {
                //точки яркости
                if (GlassesMain.setup.Items.ColorBackType == GlassesSetup.EnumColorBackType.Black)
                {
                    // A level is the channel ÷ 2.55 rounded away from zero. A gray of 200 reads as
                    // level 78, and 78 maps back to 199, so a round trip can shift RGB values.
                    nudBackLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorBack.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                    // With glasses type None no case matches, so only the back level changes.
                    switch (GlassesMain.setup.Items.glassesType)
                    {
                        case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
                            nudLeftLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorLeft.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                            nudRightLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorRight.Color.G / 2.55f, MidpointRounding.AwayFromZero);
                            break;
                        case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
                            nudLeftLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorLeft.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                            nudRightLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorRight.Color.B / 2.55f, MidpointRounding.AwayFromZero);
                            break;
                        case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
                            nudLeftLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorLeft.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                            nudRightLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorRight.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                            break;
                    }
                }
                if (GlassesMain.setup.Items.ColorBackType == GlassesSetup.EnumColorBackType.White)
                {
                    // A white background inverts the scale: R 255 gives level 0, and R 153 gives
                    // 100 − 60 = 40.
                    nudBackLevel.ValueInt = (byte)Math.Round(100 - GlassesMain.setup.Items.ColorBack.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                    switch (GlassesMain.setup.Items.glassesType)
                    {
                        case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
                            // On a white background the coloured glasses swap channels: the left
                            // eye is read from green or blue and the right eye from red, matching
                            // Reset and SetColorFromLevel.
                            nudLeftLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorLeft.Color.G / 2.55f, MidpointRounding.AwayFromZero);
                            nudRightLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorRight.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                            break;
                        case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
                            nudLeftLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorLeft.Color.B / 2.55f, MidpointRounding.AwayFromZero);
                            nudRightLevel.ValueInt = (byte)Math.Round(GlassesMain.setup.Items.ColorRight.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                            break;
                        case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
                            // White glasses on a white background are inverted in the same way as
                            // the background.
                            nudLeftLevel.ValueInt = (byte)Math.Round(100 - GlassesMain.setup.Items.ColorLeft.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                            nudRightLevel.ValueInt = (byte)Math.Round(100 - GlassesMain.setup.Items.ColorRight.Color.R / 2.55f, MidpointRounding.AwayFromZero);
                            break;
                    }
                }
            }
            // Copies each channel byte into its spinner unchanged.
            if (toX.HasFlag(EnumToX.ToRGB))
            {
                //точки RGB
                nudLeftR.ValueInt = GlassesMain.setup.Items.ColorLeft.Color.R;
                nudLeftG.ValueInt = GlassesMain.setup.Items.ColorLeft.Color.G;
                nudLeftB.ValueInt = GlassesMain.setup.Items.ColorLeft.Color.B;

                nudBackR.ValueInt = GlassesMain.setup.Items.ColorBack.Color.R;
                nudBackG.ValueInt = GlassesMain.setup.Items.ColorBack.Color.G;
                nudBackB.ValueInt = GlassesMain.setup.Items.ColorBack.Color.B;

                nudRightR.ValueInt = GlassesMain.setup.Items.ColorRight.Color.R;
                nudRightG.ValueInt = GlassesMain.setup.Items.ColorRight.Color.G;
                nudRightB.ValueInt = GlassesMain.setup.Items.ColorRight.Color.B;
            }
        }
    }
    /// <summary>
    /// Holds the glasses setup shared by the dialog and GlassesColors.
    /// </summary>
    public class GlassesMain
    {
        
        /// <summary>
        /// One static wrapper, created when the type loads and before Init gives it a file
        /// location.
        /// </summary>
        public static XUtils.Setup.SetupWrapper<GlassesSetup> setup = new XUtils.Setup.SetupWrapper<GlassesSetup>(true);

        public static void Init(IFrameworkTask iFramework)
        {
            // The path, file name and location type are set before LoadOrCreate, so the load runs
            // with this location.
            setup.FilePath = iFramework.GetSetupPathFile(
                    FrameworkConstants.EnumSetupPathType.General, 
                    FrameworkCommon.EnumPathParams.None, 
                    null, 
                    GlassesConsts.SetupDir);
            setup.FileName = GlassesConsts.SetupFileName;
            setup.LocationType = SpecialDirs.EnumLocationType.GeneralSetupDir;

            setup.LoadOrCreate(false);
        }
    }
    public class GlassesConsts
    {
        /// <summary>
        /// Group key for the localized texts used by ToControl and GetText in the dialog.
        /// </summary>
        public const String TextIdent = "GS";

        /// <summary>
        /// Directory name under the general setup path, passed to GetSetupPathFile.
        /// </summary>
        public const String SetupDir = "Glasses";
        public const String SetupFileName = "GlassesSetup";
    }
}
