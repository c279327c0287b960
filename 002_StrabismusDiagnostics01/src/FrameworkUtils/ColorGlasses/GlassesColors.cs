/*
 * Computes the three glasses colours held in the shared GlassesMain.setup.Items. Reset writes
 * default colours, SetColorFromLevel converts 0–100 percentage levels to channel bytes by
 * multiplying by 2.55 and rounding away from zero, and GetColor reads one colour back. Both
 * writers branch first on the background type and then on the glasses type. On a black background
 * each level drives its eye's channel directly and the background is a gray with equal RGB values.
 * On a white background the background and white-glasses levels are inverted through 100 − level,
 * and coloured glasses move the left eye to green or blue and the right eye to red.
 */
using System;
using System.Windows.Media;

namespace FrameworkUtils.ColorGlasses
{
    public class GlassesColors
    {
        public enum EnumBackType
        {
            Black,
            White
        }
        /// <summary>
        /// Values are single bits, so targets could be combined, but GetColor matches only single
        /// values.
        /// </summary>
        public enum EnumTargetType : Byte
        {
            None = 0x00,

            Back = 0x01,
            Left = 0x02,
            Right = 0x04,
            Neutral =  0x08
        }
        /// <summary>
        /// The background is always pure black or pure white, and each eye gets its full-intensity
        /// channel. For glasses type None only the background changes.
        /// </summary>
        public static void Reset()
        {
            if (GlassesMain.setup.Items.ColorBackType == GlassesSetup.EnumColorBackType.Black)
            {
                GlassesMain.setup.Items.ColorBack.Color = Color.FromRgb(0, 0, 0);
                switch (GlassesMain.setup.Items.glassesType)
                {
                    case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb(255, 0, 0);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb(0, 255, 0);
                        break;
                    case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb(255, 0, 0);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb(0, 0, 255);
                        break;
                    case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb(255, 255, 255);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb(255, 255, 255);
                        break;
                }
                return;
            }
            if (GlassesMain.setup.Items.ColorBackType == GlassesSetup.EnumColorBackType.White)
            {
                GlassesMain.setup.Items.ColorBack.Color = Color.FromRgb(255, 255, 255);
                switch (GlassesMain.setup.Items.glassesType)
                {
                    case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
                        // On a white background the eyes swap: the left eye gets green and the
                        // right eye red.
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb(0, 255, 0);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb(255, 0, 0);
                        break;
                    case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb(0, 0, 255);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb(255, 0, 0);
                        break;
                    case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
                        // White glasses on a white background default to black.
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb(0, 0, 0);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb(0, 0, 0);
                        break;
                }
            }
        }
        /// <summary>
        /// Levels are percentages expected in 0–100, so level × 2.55 stays within 0–255 before the
        /// byte cast. For example, 40 gives 102 and 100 gives 255.
        /// </summary>
        public static void SetColorFromLevel(float leftLevel, float backLevel, float rightLevel)
        {
            if (GlassesMain.setup.Items.ColorBackType == GlassesSetup.EnumColorBackType.Black)
            {
                switch (GlassesMain.setup.Items.glassesType)
                {
                    case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
                        // Only the eye's own channel is set; the other two channels are zeroed.
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb((byte)Math.Round(leftLevel * 2.55f, MidpointRounding.AwayFromZero), 0, 0);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb(0, (byte)Math.Round(rightLevel * 2.55f, MidpointRounding.AwayFromZero), 0);
                        break;
                    case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb((byte)Math.Round(leftLevel * 2.55f, MidpointRounding.AwayFromZero), 0, 0);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb(0, 0, (byte)Math.Round(rightLevel * 2.55f, MidpointRounding.AwayFromZero));
                        break;
                    case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
                        // White glasses use the same value in all three channels, which gives a
                        // gray.
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb((byte)Math.Round(leftLevel * 2.55f, MidpointRounding.AwayFromZero),
                                                                                (byte)Math.Round(leftLevel * 2.55f, MidpointRounding.AwayFromZero),
                                                                                (byte)Math.Round(leftLevel * 2.55f, MidpointRounding.AwayFromZero));

                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb((byte)Math.Round(rightLevel * 2.55f, MidpointRounding.AwayFromZero),
                                                                                 (byte)Math.Round(rightLevel * 2.55f, MidpointRounding.AwayFromZero),
                                                                                 (byte)Math.Round(rightLevel * 2.55f, MidpointRounding.AwayFromZero));
                        break;
                }
                // The background gray is set after the switch, so it is updated for every glasses
                // type, including None.
                GlassesMain.setup.Items.ColorBack.Color = Color.FromRgb((byte)Math.Round(backLevel * 2.55f, MidpointRounding.AwayFromZero),
                                                                        (byte)Math.Round(backLevel * 2.55f, MidpointRounding.AwayFromZero),
                                                                        (byte)Math.Round(backLevel * 2.55f, MidpointRounding.AwayFromZero));
            }
            if (GlassesMain.setup.Items.ColorBackType == GlassesSetup.EnumColorBackType.White)
            {
                switch (GlassesMain.setup.Items.glassesType)
                {
                    case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
                        // Coloured levels on a white background are not inverted: level 100 gives
                        // full green for the left eye, as Reset does.
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb(0, (byte)Math.Round(leftLevel * 2.55f, MidpointRounding.AwayFromZero), 0);
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb((byte)Math.Round(rightLevel * 2.55f, MidpointRounding.AwayFromZero), 0, 0);
                        break;
                    case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb(0, 0, (byte)Math.Round(leftLevel * 2.55f, MidpointRounding.AwayFromZero));
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb((byte)Math.Round(rightLevel * 2.55f, MidpointRounding.AwayFromZero), 0, 0);
                        break;
                    case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
                        // White glasses on a white background invert the level: 100 gives black
                        // and 0 gives white.
                        GlassesMain.setup.Items.ColorLeft.Color = Color.FromRgb((byte)Math.Round((100 - leftLevel) * 2.55f, MidpointRounding.AwayFromZero),
                                                                                (byte)Math.Round((100 - leftLevel) * 2.55f, MidpointRounding.AwayFromZero),
                                                                                (byte)Math.Round((100 - leftLevel) * 2.55f, MidpointRounding.AwayFromZero));
                        GlassesMain.setup.Items.ColorRight.Color = Color.FromRgb((byte)Math.Round((100 - rightLevel) * 2.55f, MidpointRounding.AwayFromZero),
                                                                                 (byte)Math.Round((100 - rightLevel) * 2.55f, MidpointRounding.AwayFromZero),
                                                                                 (byte)Math.Round((100 - rightLevel) * 2.55f, MidpointRounding.AwayFromZero));
                        break;
                }
                // The background is inverted too: level 0 gives white (255), and level 40 gives 60
                // × 2.55 = 153.
                GlassesMain.setup.Items.ColorBack.Color = Color.FromRgb((byte)Math.Round((100 - backLevel) * 2.55f, MidpointRounding.AwayFromZero),
                                                                        (byte)Math.Round((100 - backLevel) * 2.55f, MidpointRounding.AwayFromZero),
                                                                        (byte)Math.Round((100 - backLevel) * 2.55f, MidpointRounding.AwayFromZero));
            }
        }
        /// <summary>
        /// Returns the colour of one target; None, Neutral or any combination of flags falls
        /// through to black.
        /// </summary>
        public static Color GetColor(EnumTargetType colorType)
        {
            switch (colorType)
            {
                case EnumTargetType.Back:
                    return GlassesMain.setup.Items.ColorBack.Color;
                case EnumTargetType.Left:
                    return GlassesMain.setup.Items.ColorLeft.Color;
                case EnumTargetType.Right:
                    return GlassesMain.setup.Items.ColorRight.Color;
            }
            return Colors.Black;
        }
    }
}
