/*
 * Tab dialog whose TabControl is exposed for callers to fill; OK and Cancel record the outcome and
 * close the window.
 */
using System.Windows.Controls;
using System.Windows;

namespace EvtaDor.DialogsSimple
{
  /// <summary>
  /// Interaction logic for DlgSimpleTabs.xaml
  /// </summary>
  public partial class DlgSimpleTabs : Window
  {
    /// <summary>
    /// Hides Window.DialogResult, so setting it does not close the window; the button handlers
    /// therefore call Close themselves.
    /// </summary>
    public bool? DialogResult { get; set; }

    public DlgSimpleTabs()
    {
      InitializeComponent();
    }

    public string TextHeader
    {
      set { this.Title = value; }
    }

    public TabControl Tabs
    {
      get { return this.TabControlMain; }
    }

    private void OKButtonClick(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
      this.Close();
    }

    private void CancelButtonClick(object sender, RoutedEventArgs e)
    {
      this.DialogResult = false;
      this.Close();
    }

  }

}
