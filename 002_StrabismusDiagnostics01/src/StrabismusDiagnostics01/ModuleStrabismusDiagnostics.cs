using FrameworkClasses.Common;
using FrameworkClasses.ModuleBase;
using FrameworkUtils.ColorGlasses;
using FrameworkWIN.Common;
using UniversalStorageV4.AppExt;

namespace StrabismusDiagnostics01
{
    /// <summary>
    /// Modul aplikace StrabismusDiagnostics01: ulohy z konfigurace modulu (TasksInModule) a to, co ulohy pouzivaji
    /// (barevne bryle, uloziste pacientu).
    /// </summary>
    public class ModuleStrabismusDiagnostics : ModuleMainBase
    {
        public override void Init(IFrameworkTask iFrameworkTaskIn)
        {
            base.Init(iFrameworkTaskIn);

            // nastaveni barevnych bryli (GlassesSetup)
            GlassesMain.Init(iFrameworkTaskIn);

            // uloziste pacientu a jejich vysledku (OsliciZebry, Rozbor, HessScreen) je lokalni uloziste frameworku,
            // ktere se nastavuje v konfiguraci frameworku (LocalSetup)
            UniversalStorageLocal.Init(iFrameworkTaskIn.GetDirSpecial(FrameworkConstants.EnumDirSpecial.AppTasksSetup));
            UniStoreSimple.Storage = UniversalStorageLocal.Storage;
        }
    }
}
