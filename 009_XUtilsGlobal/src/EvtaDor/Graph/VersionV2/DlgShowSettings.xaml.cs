/*
 * Shows the graph items in a grid with fixed columns and no new-row line, and hides the window
 * instead of closing it unless the shared close-all flag is set, so one instance can be shown
 * again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace EvtaDor.Graph.VersionV2
{
    /// <summary>
    /// Interaction logic for DlgShowSettings.xaml
    /// </summary>
    public partial class GraphSimpleSettings : Window
    {
        public GraphSimpleSettings()
        {
            InitializeComponent();
        }

        private void WindowOnLoaded(object sender, RoutedEventArgs e)
        {
            grid.AutoGenerateColumns = false;
            grid.CanUserAddRows = false;
        }

        public void Init(List<GraphSimpleItem> items)
        {
            // Clearing the source first makes the grid rebind even when the same list instance is
            // passed again.
            grid.ItemsSource = null;
            grid.ItemsSource = items;
        }

        private void WindowOnClosing(object sender, CancelEventArgs e)
        {
            if (GraphSimpleUtils.closeTotal)
                return;
            Visibility = Visibility.Hidden;
            e.Cancel = true;
        }
    }
}
