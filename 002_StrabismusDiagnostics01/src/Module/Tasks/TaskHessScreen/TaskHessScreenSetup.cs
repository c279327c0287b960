/*
 * Settings for the Hess screen task, written and read by XmlSerializer under the element names
 * given in the attributes, with defaults from the property initializers. Some element names differ
 * from the property names, so saved files depend on the attribute strings, not on the C# names.
 * The nested enums set grid levels, point layouts and angle step. Grid levels and point
 * configurations are bit masks built so that combined options are single values.
 */
namespace Module.Tasks.TaskHessScreen
{
    using FrameworkClasses.TaskBase;
    using System.Windows;
    using System.Windows.Media;
    using XUtils.Enums;
    using XUtils.Setup;

    public class TaskHessScreenSetup : TaskSetupBase
    {
        #region setup
        /// <summary>
        /// By default all three grid levels are drawn.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TypeGrid")]
        public EnumTypeGrid TypeGrid { get; set; } = EnumTypeGrid.Deg10Deg5Deg1;

        /// <summary>
        /// Stored as "TypeTestPoints" even though the property is named PointsConfiguration.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TypeTestPoints")]
        public EnumPointsConfiguration PointsConfiguration { get; set; } = EnumPointsConfiguration.Pnt1Sqr8Sqr8;

        [System.Xml.Serialization.XmlElement("StimulWingLenghtCm")]
        public double TestStimulWingLenghtCm { get; set; } = 2;

        [System.Xml.Serialization.XmlElement("StimulWingWidthCm")]
        public double TestStimulWingWidthCm { get; set; } = 0.5;

        [System.Xml.Serialization.XmlElement("TestStimulSizeCm")]
        public double TestStimulSizeCm { get; set; } = 1;

        [System.Xml.Serialization.XmlElement("TestUserSizeCm")]
        public double TestUserSizeCm { get; set; } = 1;

        [System.Xml.Serialization.XmlElement("TestBorderSizeCm")]
        public double TestBorderSizeCm { get; set; } = 1;

        [System.Xml.Serialization.XmlElement("TestBorderLineWidth")]
        public int TestBorderLineWidth { get; set; } = 1;

        [System.Xml.Serialization.XmlElement("TestBorderLineColor")]
        public SetupColor TestBorderLineColor { get; set; } = new SetupColor() { Color = System.Windows.Media.Color.FromRgb(100, 100, 100) };

        [System.Xml.Serialization.XmlElement("ResultBackGridYes")]
        public bool ResultBackGridYes { get; set; } = true;

        [System.Xml.Serialization.XmlElement("ResultBackGridLevel")]
        public byte ResultBackGridLevel { get; set; } = 3;

        [System.Xml.Serialization.XmlElement("ResultStimulLineSize")]
        public byte ResultStimulLineSize { get; set; } = 5;

        [System.Xml.Serialization.XmlElement("ResultStimulLineColor")]
        public SetupColor ResultStimulLineColor { get; set; } = new SetupColor() { Color = System.Windows.Media.Color.FromRgb(127, 200, 127) };

        [System.Xml.Serialization.XmlElement("ResultStimulSizeCm")]
        public double ResultStimulSizeCm { get; set; } = 1;

        [System.Xml.Serialization.XmlElement("ResultStimulColor")]
        public SetupColor ResultStimulColor { get; set; } = new SetupColor() { Color = System.Windows.Media.Color.FromRgb(0, 150, 0) };

        [System.Xml.Serialization.XmlElement("ResultUserLineYes")]
        public bool ResultUserLineYes { get; set; } = true;

        [System.Xml.Serialization.XmlElement("ResultUserLineSize")]
        public byte ResultUserLineSize { get; set; } = 10;

        [System.Xml.Serialization.XmlElement("ResultUserLineColor")]
        public SetupColor ResultUserLineColor { get; set; } = new SetupColor() { Color = System.Windows.Media.Color.FromRgb(255, 127, 80) };

        [System.Xml.Serialization.XmlElement("ResultUserSizeCm")]
        public double ResultUserSizeCm { get; set; } = 1.5;

        [System.Xml.Serialization.XmlElement("ResultUserColor")]
        public SetupColor ResultUserColor { get; set; } = new SetupColor() { Color = System.Windows.Media.Color.FromRgb(255, 0, 0) };

        [System.Xml.Serialization.XmlElement("DateTimeFormatToFileName")]
        public EnumGlobal.EnumDateTimeFormatToFileName DateTimeFormat { get; set; } = EnumGlobal.EnumDateTimeFormatToFileName.DM;

        /// <summary>
        /// Each value adds one bit to the previous one (1, then 1|2, then 1|2|4), so a test for a
        /// coarser level's bit is also true for the finer settings.
        /// </summary>
        public enum EnumTypeGrid : byte
        {
            Deg10 = 0x1,
            Deg10Deg5 = 0x3,
            Deg10Deg5Deg1 = 0x7
        }

        [System.Xml.Serialization.XmlElement("PointsAngleStep")]
        public EnumPointsAngleStep PointsAngleStep { get; set; }

        [System.Xml.Serialization.XmlElement("TypeStimulUser")]
        public Constants.EnumTypeStimulUser TypeStimulUser { get; set; }

        [System.Xml.Serialization.XmlElement("ResultStimulLineYes")]
        public bool ResultStimulLineYes { get; set; }

        [System.Xml.Serialization.XmlElement("PrintColorMono")]
        public bool PrintColorMono { get; set; }
        [System.Xml.Serialization.XmlElement("PacInfoShort")]
        public bool PacInfoShort { get; set; }
        [System.Xml.Serialization.XmlElement("SavePictureLastDir")]
        public string SavePictureLastDir { get; set; }

        public enum EnumPointsAngleStep : int
        {
            Deg10 = 0,
            Deg15 = 1,
        }

        /// <summary>
        /// Each underscore member is one bit and the named layouts are ORed sets, so Pnt1Sqr8Sqr8 =
        /// 1|2|4 = 7 and Pnt1Sqr8Sqr16Edg10Edg10 = 1+2+8+32+128 = 171.
        /// </summary>
        public enum EnumPointsConfiguration
        {
            _None = 0,
            _ZeroPoint = 1,
            _OneSqr8Pnts = 2,
            _TwoSqr8Pnts = 4,
            _TwoSqr16Pnts = 8,
            _ThreeEdg6Pnts = 16,
            _ThreeEdg10Pnts = 32,
            _FourEdg6Pnts = 64,
            _FourEdg10Pnts = 128,

            Pnt1Sqr8Sqr8 = _ZeroPoint | _OneSqr8Pnts | _TwoSqr8Pnts,
            Pnt1Sqr8Sqr8Edg6 = _ZeroPoint | _OneSqr8Pnts | _TwoSqr8Pnts | _ThreeEdg6Pnts,
            Pnt1Sqr8Sqr8Edg6Edg6 = _ZeroPoint | _OneSqr8Pnts | _TwoSqr8Pnts | _ThreeEdg6Pnts | _FourEdg6Pnts,
            Pnt1Sqr8Sqr16 = _ZeroPoint | _OneSqr8Pnts | _TwoSqr16Pnts,
            Pnt1Sqr8Sqr16Edg10 = _ZeroPoint | _OneSqr8Pnts | _TwoSqr16Pnts | _ThreeEdg10Pnts,
            Pnt1Sqr8Sqr16Edg10Edg10 = _ZeroPoint | _OneSqr8Pnts | _TwoSqr16Pnts | _ThreeEdg10Pnts | _FourEdg10Pnts,

            /// <summary>
            /// A separate bit outside every layout; since the enum has no Flags attribute,
            /// XmlSerializer can write only values that equal a named member.
            /// </summary>
            PointsWithDif = 256
        }
        #endregion setup
    }
}
