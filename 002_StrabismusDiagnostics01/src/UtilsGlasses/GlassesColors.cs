/*
 * Computes the solid color for one area of a display seen through colored or plain glasses, from a
 * GlassesSetup and the requested area. GetColor first builds a background gray from the back level
 * and inverts it on a white background. Each set flag in the color type then overwrites channels
 * in a fixed order (Left, then Right, then Neutral), so later steps win. The private Value helper
 * scales a 0–255 channel by a percent level and can invert it.
 */
using System.Xml.Serialization;
using System.Windows.Media;

namespace UtilsGlasses
{
    public class GlassesColors
    {
		public enum EnumBackType
        {
			Black = 0,
			Colors = 1//Neutral Colors
        }

		/// <summary>
		/// Flags can be combined; Back and None match no branch in GetColor, so they yield only the
		/// background color.
		/// </summary>
		public enum EnumColorType : byte
        {
			None = 0x00,
			Back = 0x01,
			Left = 0x02,
			Right = 0x04,
			LeftAndRight = (Left | Right),
			Neutral = 0x08
        }

		public static Color GetColor(GlassesSetup glassesSetup, EnumBackType backType, EnumColorType colorType,
			byte levelBack = 0, byte levelLeft = 100, byte levelRight = 100)
		{
			// Levels are percents: 0–100 times 2.55 gives 0–255. For example, back level 20 gives
			// 51, and on a white background 255 − 51 = 204.
			byte red = (byte)(glassesSetup.glassesBackLevel * 2.55f);
			byte green = (byte)(glassesSetup.glassesBackLevel * 2.55f);
			byte blue = (byte)(glassesSetup.glassesBackLevel * 2.55f);

			if (glassesSetup.backColorType == GlassesSetup.EnumCackColorType.White)
			{
				red = (byte)(255 - red);
				green = (byte)(255 - green);
				blue = (byte)(255 - blue);
			}

			// For the Colors background both lens channels are set to 255, so on red/green glasses
			// blue keeps the back value.
			if (backType == EnumBackType.Colors)
			{
				switch (glassesSetup.glassesType)
				{
					case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
						green = red = 255;
                        break;
					case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
						blue = red = 255;
						break;
					case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
						break;
				}
			}

			// With a Colors background Value is asked to invert, so a full lens level drives its
			// channel to 0 against the full channels set above.
			if ((colorType & EnumColorType.Left) == EnumColorType.Left)
			{
				switch (glassesSetup.glassesType)
				{
					case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
					case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
						switch (glassesSetup.backColorType)
						{
							case GlassesSetup.EnumCackColorType.Black:
								red = Value((byte)(glassesSetup.glassesLeftLevel * 2.55f), levelLeft, (backType == EnumBackType.Colors) ? true : false);
								break;
							case GlassesSetup.EnumCackColorType.White:
								red = (byte)(255 - Value((byte)(glassesSetup.glassesLeftLevel * 2.55f), levelLeft, (backType == EnumBackType.Colors) ? true : false));
								break;
						}
                        break;
					case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
						blue = green = red = Value((byte)(glassesSetup.glassesLeftLevel * 2.55f), levelLeft, (backType == EnumBackType.Colors) ? true : false);
						break;
				}
			}

			// Runs after the Left step, so for LeftAndRight on white glasses the right level
			// overwrites the gray set for the left.
			if ((colorType & EnumColorType.Right) == EnumColorType.Right)
			{
				switch (glassesSetup.glassesType)
				{
					case GlassesSetup.EnumGlassesType.LeftRedAndRightGreen:
						switch (glassesSetup.backColorType)
						{
							case GlassesSetup.EnumCackColorType.Black:
								green = Value((byte)(glassesSetup.glassesRightLevel * 2.55f), levelRight, (backType == EnumBackType.Colors) ? true : false);
								break;
							case GlassesSetup.EnumCackColorType.White:
								green = (byte)(255 - Value((byte)(glassesSetup.glassesRightLevel * 2.55f), levelRight, (backType == EnumBackType.Colors) ? true : false));
								break;
						}
						break;
					case GlassesSetup.EnumGlassesType.LeftRedAndRightBlue:
						switch (glassesSetup.backColorType)
						{
							case GlassesSetup.EnumCackColorType.Black:
								blue = Value((byte)(glassesSetup.glassesRightLevel * 2.55f), levelRight, (backType == EnumBackType.Colors) ? true : false);
								break;
							case GlassesSetup.EnumCackColorType.White:
								blue = (byte)(255 - Value((byte)(glassesSetup.glassesRightLevel * 2.55f), levelRight, (backType == EnumBackType.Colors) ? true : false));
								break;
						}
						break;
					case GlassesSetup.EnumGlassesType.LeftWhiteAndRightWhite:
						blue = green = red = Value((byte)(glassesSetup.glassesRightLevel * 2.55f), levelRight, (backType == EnumBackType.Colors) ? true : false);
						break;
				}
			}

			// Neutral is applied last and replaces everything: white on a black background, black
			// on a white one.
			if ((colorType & EnumColorType.Neutral) == EnumColorType.Neutral)
			{
				switch (glassesSetup.backColorType)
				{
					case GlassesSetup.EnumCackColorType.Black:
						blue = green = red = 255;
						break;
					case GlassesSetup.EnumCackColorType.White:
						blue = green = red = 0;
						break;
				}
			}
			return Color.FromArgb(255, red, green, blue);
		}

		/// <summary>
		/// Scales by the level percent and truncates, e.g. value 255 with level 50 gives 127, or
		/// 128 when inverted.
		/// </summary>
		private static byte Value(byte value, byte level, bool invert)
		{
			byte newValue = (byte)(value * (level / 100f));

			if (invert == true)
			{
				newValue = (byte)(255 - newValue);
			}

			return newValue;
		}

    }
}
