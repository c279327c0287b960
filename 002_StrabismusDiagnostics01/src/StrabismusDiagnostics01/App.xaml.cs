using System.Windows;

namespace StrabismusDiagnostics01
{
    /// <summary>The program's start: WPF creates this application and opens its StartupUri.</summary>
    public partial class App : Application
    {
    }
}
