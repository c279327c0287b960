/*
 * Window whose main grid is exposed as GridMain for callers to fill, with Header setting the
 * window title.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvtaDor.DialogsSimple
{
  /// <summary>
  /// Interaction logic for DlgSimpleGrid.xaml
  /// </summary>
  public partial class DlgSimpleGrid : Window
  {
    public DlgSimpleGrid()
    {
      InitializeComponent();
    }

    public string Header
    {
      set
      {
        this.Title = value;
      }
    }

    public Grid GridMain
    {
      get { return gMain; }
    }

  }
}
