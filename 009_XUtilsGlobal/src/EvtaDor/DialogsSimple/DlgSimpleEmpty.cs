/*
 * Empty window whose root grid is exposed as GridBase; callers such as DlgSimpleText add rows and
 * controls to it before showing it.
 */
using System.Windows.Controls;
using System.Windows;

namespace EvtaDor.DialogsSimple
{
  //------------------------------------------------  

  /// <summary>
  /// Interaction logic for DlgSimpleEmpty.xaml
  /// </summary>
  public partial class DlgSimpleEmpty : System.Windows.Window
  {

    public DlgSimpleEmpty()
    {
      InitializeComponent();
    }

    public Grid GridBase
    {
      get { return this.GridBase01; }
    }

  }

}
