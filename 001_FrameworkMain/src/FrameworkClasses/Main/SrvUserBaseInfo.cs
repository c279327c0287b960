namespace FrameworkClasses.Main
{
    /// <summary>
    /// Hlavicka zprav pro server (program, aplikace, user) - polozky SrvInfoBase
    /// </summary>
    public class SrvUserBaseInfo : FrameworkClasses.Common.SrvInfoBase
    {
    }
}
