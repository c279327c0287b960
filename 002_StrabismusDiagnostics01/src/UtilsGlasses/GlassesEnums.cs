/*
 * Names the text key, setup folder and setup file for glasses.
 */
using System.Xml.Serialization;


namespace UtilsGlasses
{
	public class GlassesConsts
	{
        public const string TextIdent = "GS";

        public const string SetupDir = "Glasses";
        public const string SetupFileName = "GlassesSetup";
	}
}
