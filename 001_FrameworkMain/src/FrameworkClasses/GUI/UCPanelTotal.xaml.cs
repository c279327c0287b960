using System.Windows;
using System.Windows.Controls;
using FrameworkClasses.GUI;

namespace FrameworkClasses.GUI {
	/// <summary>
	/// Interaction logic for UCPanelTotal.xaml
	/// </summary>
	public partial class UCPanelTotal : UserControl {
		public UCPanelTotal() {
			// Builds the child controls declared in the XAML; without it the panel renders empty.
			InitializeComponent();
		}
	}
}
