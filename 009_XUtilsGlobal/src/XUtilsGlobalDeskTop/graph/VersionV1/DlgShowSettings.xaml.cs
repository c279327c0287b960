using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;

namespace EvtaDor.Graph.VersionV1
{
    /// <summary>
    /// Interaction logic for DlgShowSettings.xaml
    /// </summary>
    public partial class DlgShowSet : Window
    {
        public DlgShowSet()
        {
            InitializeComponent();
        }

        private void WindowOnLoaded(object sender, RoutedEventArgs e)
        {
            grid.AutoGenerateColumns = false;
            grid.CanUserAddRows = false;
        }

        public void Init(ObservableCollection<UtilsSimpleGraphItem> items)
        {
            grid.ItemsSource = items;
        }

        private void WindowOnClosing(object sender, CancelEventArgs e)
        {
            Visibility = Visibility.Hidden;
            UtilsSimpleGraph.dlgShowSetVisible = false;
            e.Cancel = true;
        }
    }
}
