/*
 * Holds the shared glasses setup. Init points it at a Glasses folder under the task's user
 * configuration directory.
 */
using System.Xml.Serialization;
using XUtils.Setup;

namespace UtilsGlasses
{
    public class GlassesMain
    {
        public static SetupWrapper<GlassesSetup> setup = new SetupWrapper<GlassesSetup>(true);

        public static void Init(FrameworkClasses.Common.IFrameworkTask iFramework)
        {
			setup.FilePath = System.IO.Path.Combine(
                iFramework.GetDirSpecial(FrameworkClasses.Common.FrameworkConstants.EnumDirSpecial.TaskUserConfigurationPath),
                GlassesConsts.SetupDir);
			setup.FileName = GlassesConsts.SetupFileName;
            setup.LocationType = iFramework.TaskSetupLocation;
			// Path, name and location must be set before loading.
			setup.LoadOrCreate();
        }
    }
}
