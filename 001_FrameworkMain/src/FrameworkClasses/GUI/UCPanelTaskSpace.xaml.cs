/*
 * Code-behind for a user control whose constructor only loads its XAML layout through
 * InitializeComponent and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using Brush = System.Windows.Media.Brush;
using ToolTip = System.Windows.Controls.ToolTip;
using FrameworkClasses.GUI;

namespace FrameworkClasses.GUI {
	/// <summary>
	/// Interaction logic for UCPanelTaskSpace.xaml
	/// </summary>
	public partial class UCPanelTaskSpace : UserControl {
		public UCPanelTaskSpace() {
			InitializeComponent();
		}
	}
}
