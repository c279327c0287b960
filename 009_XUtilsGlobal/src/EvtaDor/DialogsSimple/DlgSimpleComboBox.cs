using System.Windows;
using System.Windows.Controls;

namespace EvtaDor.DialogsSimple
{
  /// <summary>
  /// Interaction logic for DlgSimpleComboBox.xaml
  /// </summary>
  public partial class DlgSimpleComboBox : Window
  {
    
    /// <summary>
    /// Only loads the XAML layout; no other members are defined.
    /// </summary>
    public DlgSimpleComboBox()
    {
      InitializeComponent();
    }


  }
}
