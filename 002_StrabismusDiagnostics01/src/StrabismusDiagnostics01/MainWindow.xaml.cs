using System.Windows;

namespace StrabismusDiagnostics01
{
    /// <summary>The program's main window: it hosts the framework and the module's tasks.</summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
