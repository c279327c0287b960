/*
 * Holds the viewer's settings. On each Browse or SelectItems call it copies them into a new
 * ViewerDetailsWPF and shows that window modally. Browse is SelectItems with selection level None
 * and its result ignored. SelectItems hands back the chosen nodes only when the dialog is
 * confirmed.
 */
namespace UniversalStorageV4.Viewer
{
    using System.Windows;
    using System.Windows.Media;

    using UniversalDataV4;
    using Node = UniversalDataV4.Node;
    using XUtils.Setup;

    /// <summary>
    /// Keeps the viewer's settings; each call shows a new ViewerDetailsWPF (a closed window can't be shown again).
    /// </summary>
    public class ViewerDetails
    {
        public SetupWrapper<SetupGlobal> setupGlobal;

        public Node.DataNodeBase DataNodeRoot { get; set; }
        public Color ColorForSelection { get; set; }

        public Node.DataNodeBase.EnumType MaxLevel { get; set; }
        public Node.DataNodeBase.EnumType MinLevel { get; set; }

        public string DeviceName { get; set; }
        public string[] DeviceNames { get; set; }
        public string DoctorActual { get; set; }
        public bool ShowTaskTypeName { get; set; }

        public Window Owner { get; set; }

        public void Browse()
        {
            this.Browse(null);
        }

        /// <summary>
        /// Browse only: nothing can be selected.
        /// </summary>
        public void Browse(string headerText)
        {
            StorageDataValueInfo[] selected = null;
            // With selection level None the returned selection is not used, so a local array
            // receives it.
            this.SelectItems(headerText, UniversalStorageV4.Constants.EnumSelectLevelType.None, ref selected);
        }

        public bool SelectItems(string headerText, UniversalStorageV4.Constants.EnumSelectLevelType selectLevel, ref StorageDataValueInfo[] selected)
        {
            ViewerDetailsWPF viewer = new ViewerDetailsWPF()
            {
                setupGlobal = this.setupGlobal,
                DataNodeRoot = this.DataNodeRoot,
                MaxLevel = this.MaxLevel,
                MinLevel = this.MinLevel,
                SelectLevel = selectLevel,
                DeviceName = this.DeviceName,
                DeviceNames = this.DeviceNames,
                DoctorActual = this.DoctorActual,
                HeaderText = headerText,
                ShowTaskTypeName = this.ShowTaskTypeName,
                Owner = this.Owner,
            };
            // The colour is set through a method, so it can't be part of the initializer above.
            viewer.SetColorForSelection(this.ColorForSelection);

            // ShowDialog returns null or false when the window closes without confirming; selected
            // then keeps what the caller passed in.
            if (viewer.ShowDialog() != true)
                return false;

            selected = viewer.DataNodeSelected;
            return true;
        }
    }
}
