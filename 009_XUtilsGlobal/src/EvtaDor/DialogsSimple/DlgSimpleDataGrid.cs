/*
 * Window that exposes its DataGrid as DG, so callers can set columns and rows before showing it.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvtaDor.DialogsSimple
{
  /// <summary>
  /// Interaction logic for DlgSimpleDataGrid.xaml
  /// </summary>
  public partial class DlgSimpleDataGrid : System.Windows.Window
  {
    public DlgSimpleDataGrid()
    {
      InitializeComponent();
    }

    public DataGrid DG
    {
      get { return this.dgData; }
    }


  }
}
