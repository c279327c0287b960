/*
 * Holds references to the main window's layout panels, plus a descriptor for one GUI item of a
 * task.
 */
namespace FrameworkClasses.Common
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Serialization;
using XUtils;
using XUtils.DirsAndFiles;
using FrameworkClasses;
using FrameworkClasses.GUI;

	public class MainGUI
	{
		/// <summary>
		/// Every reference starts null and stays null until other code assigns it.
		/// </summary>
		public UCPanelTotal                 panelTotal = null;
		public Grid                         GridRoot = null;
		public UCPanelMain                  panelMain = null;
		public UCPanelTaskControl           panelTaskControl = null;
		public Grid                         panelTaskSpaceGrid = null;
	}
	public class TaskGUIItem
	{
		public EnumNumber				          number = EnumNumber.None;
		public EnumGUIItem				          guiItem = EnumGUIItem.None;
		/// <summary>
		/// The default int.MaxValue is the "no height set" value until a real height is assigned.
		/// </summary>
		public int						          height = int.MaxValue;
		public Grid						          grid = null;
		public Canvas					          canvas = null;
		public FrameworkElement			          control = null;
		public EnumGUIItemsParams		          param = EnumGUIItemsParams.None;
		/// <summary>
		/// An item can hold a grid, a canvas, a general control and a 3D viewport at once; each one
		/// not set stays null.
		/// </summary>
		public Viewport3D                         viewport3D = null;
    }


}
