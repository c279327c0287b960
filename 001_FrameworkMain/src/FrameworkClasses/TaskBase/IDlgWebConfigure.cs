using FrameworkClasses.Common;
namespace FrameworkClasses.TaskBase
{
    public interface IDlgWebConfigure
    {
        /// <summary>
        /// Write-only, so callers can supply the setup but not read it back here.
        /// </summary>
        TaskSetupBase SetupConfig { set; }
        void Show();
    }
}
