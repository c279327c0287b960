/*
 * Shows a tree of data nodes one level at a time in a DataGrid. The user can move down or back
 * through the levels, create, edit or remove patient and device info entries, and return the
 * selected rows to the caller. WindowLoaded styles the columns and calls ShowNode on DataNodeRoot.
 * ShowNode picks the columns from the first readable child's type, fills dataToShow with filtered
 * rows whose Tag points back to their node, sorts them, builds the path text and enables bSelect.
 * Double-click, Back and the action buttons then call ShowNode again or edit the node under the
 * selected row. The handlers share actualNode, actualDataType, itemToShowSelected and the static
 * itemsCount. setupGlobal must be set before the window loads.
 */
namespace UniversalStorageV4.Viewer
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;

    using UniversalDataV4;
    using Node = UniversalDataV4.Node;
    using Values = UniversalDataV4.Values;
    using Items = UniversalDataV4.Items;
    using InfGroups = UniversalDataV4.InfGroups;
    using ConstantItem = UniversalDataV4.Constants.ConstantItems;
    using ConstantTypes = UniversalDataV4.Constants.ConstantTypes;
    using DataConvert = UniversalDataV4.Convert.DataConvert;
    using Viewers = UniversalDataV4.Viewers;
    using ValuesInfos = UniversalDataV4.ValuesInfos;
    using ValuesItems = UniversalDataV4.ValuesItems;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Media;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using XUtils.Setup;

    public partial class ViewerDetailsWPF : Window
    {
        #region Variables and Initialize

        /// <summary>
        /// Must be assigned before the window loads. WindowLoaded reads its fontSize, and
        /// WindowClosing writes the size back and saves when it has changed.
        /// </summary>
        public SetupWrapper<SetupGlobal> setupGlobal;

        private readonly List<Values.DataValueExtBase> cesta = new List<Values.DataValueExtBase>();
        /// <summary>
        /// Rows of the current level. Because it is observable, create and remove can insert or
        /// delete single rows without calling ShowNode again.
        /// </summary>
        public ObservableCollection<ItemToShow> dataToShow = new ObservableCollection<ItemToShow>();
        /// <summary>
        /// Node whose children are listed, or null when nothing is shown. Back, create and remove
        /// all work from this node.
        /// </summary>
        private Node.DataNodeBase actualNode = null;

        /// <summary>
        /// Static, so every instance of the window shares it. ShowNode, CreateNewColumns and
        /// double-click reset it to zero, and ShowNode post-increments it per row, so the Number
        /// column reads 0, 1, 2 and so on.
        /// </summary>
        private static int itemsCount = 0;

        /// <summary>
        /// The column objects are created once and reused. CreateNewColumns and ShowNode add
        /// subsets of them to the grid. Bindings name ItemToShow properties. The date column sorts
        /// by dateTimeNoStr rather than the displayed text.
        /// </summary>
        private readonly DataGridTextColumn columnNumber = new DataGridTextColumn() { Header = "...", MinWidth = 30, Binding = new Binding("Number") };
        private readonly DataGridTextColumn columnType = new DataGridTextColumn() { Header = "Typ", MinWidth = 30, Binding = new Binding("Type") };
        private readonly DataGridTextColumn columnDateTime = new DataGridTextColumn() { Header = " Datum / Čas ", MinWidth = 100, Binding = new Binding("DateTime"), SortMemberPath = "dateTimeNoStr" };
        private readonly DataGridTextColumn columnName = new DataGridTextColumn() { Header = " Jméno ", Binding = new Binding("Name") };
        /// <summary>
        /// Binds the same Name property as columnName but has a different header. It is used on
        /// info levels, while columnName is used on patient lists.
        /// </summary>
        private readonly DataGridTextColumn columnNameValue = new DataGridTextColumn() { Header = " Název ", Binding = new Binding("Name") };
        private readonly DataGridTextColumn columnIdent = new DataGridTextColumn() { Header = " Datum narození ", MinWidth = 100, Binding = new Binding("Ident") };
        private readonly DataGridTextColumn columnNote = new DataGridTextColumn() { Header = " Poznámka ", Width = new DataGridLength(1, DataGridLengthUnitType.Star), Binding = new Binding("Note") };
        private readonly DataGridTextColumn columnValue = new DataGridTextColumn() { Header = " Hodnota ", Width = new DataGridLength(1, DataGridLengthUnitType.Star), Binding = new Binding("Value") };
        private readonly DataGridTextColumn columnSubTaskName = new DataGridTextColumn() { Header = " Typ ", Binding = new Binding("SubTaskName") };

        /// <summary>
        /// DataValueType of the first child whose Value can be read, or None for an empty or
        /// unreadable level. It decides the columns, the create and edit checkboxes, and bSelect.
        /// </summary>
        private ConstantTypes.EnumDataValueType actualDataType = ConstantTypes.EnumDataValueType.None;
        /// <summary>
        /// Row remembered across sorting and rebuilding so it can be selected again. Every
        /// SelectionChanged event overwrites it.
        /// </summary>
        private ItemToShow itemToShowSelected = null;

        /// <summary>
        /// Default settings: levels from patient down to device, selection of a single device only,
        /// and visit and measure levels hidden. A caller may change these properties before showing
        /// the window.
        /// </summary>
        public ViewerDetailsWPF()
        {
            this.InitializeComponent();

            this.MaxLevel = Node.DataNodeBase.EnumType.Patient;
            this.MinLevel = Node.DataNodeBase.EnumType.Device;
            this.SelectLevel = UniversalStorageV4.Constants.EnumSelectLevelType.DeviceOne;
            this.HideVisitAndMeasureLevels = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// First node shown on load. It is shown again after the first patient is created into an
        /// empty list.
        /// </summary>
        public Node.DataNodeBase DataNodeRoot { get; set; }
        /// <summary>
        /// When true, drilling into a patient jumps to its first measure, and Back from a measure
        /// jumps to the tree top. Visit and measure names are left out of the path text, and new
        /// patients get a Visit and Measure child.
        /// </summary>
        public bool HideVisitAndMeasureLevels { get; set; }

        /// <summary>
        /// Double-click stops descending when the selected node's Type equals MinLevel.
        /// </summary>
        public Node.DataNodeBase.EnumType MaxLevel { get; set; }
        public Node.DataNodeBase.EnumType MinLevel { get; set; }
        /// <summary>
        /// Flag set tested with bitwise AND at the end of ShowNode to decide whether bSelect is
        /// enabled.
        /// </summary>
        public UniversalStorageV4.Constants.EnumSelectLevelType SelectLevel { get; set; }

        /// <summary>
        /// DeviceName and DeviceNames filter only HigDev rows in ShowNode. A null or whitespace
        /// name, or a null or empty array, removes that part of the filter.
        /// </summary>
        public string DeviceName { get; set; }
        public string[] DeviceNames { get; set; }
        /// <summary>
        /// Shown in the title. A null value is replaced by an empty string on load, and the value
        /// is stored in the doctor list of each new patient.
        /// </summary>
        public string DoctorActual { get; set; }

        public string HeaderText { get; set; }
        /// <summary>
        /// Adds the SubTaskName column on InfDev, InfMes and InfVis levels.
        /// </summary>
        public bool ShowTaskTypeName { get; set; }

        /// <summary>
        /// Result of the dialog, set by bSelectClick just before DialogResult becomes true.
        /// </summary>
        public StorageDataValueInfo[] DataNodeSelected { get; set; }

        /// <summary>
        /// When true, ShowNode skips the device filter. It follows the cbShowAll checkbox.
        /// </summary>
        private bool ShowAll { get; set; }

        #endregion

        /// <summary>
        /// Builds the column styles and title, hooks the grid events and shows the root. ShowNode
        /// then clears ItemsSource and assigns it again.
        /// </summary>
        void WindowLoaded(object sender, RoutedEventArgs e)
        {
            this.ShowAll = false;

            // The centred, extra-bold header goes on the narrow columns. headerStyle2 keeps the
            // default alignment for the star-width Note and Value columns.
            Style headerStyle = new Style(typeof(DataGridColumnHeader));
            headerStyle.Setters.Add(new Setter() { Property = Control.HorizontalContentAlignmentProperty, Value = HorizontalAlignment.Center });
            headerStyle.Setters.Add(new Setter() { Property = DataGridTextColumn.FontWeightProperty, Value = FontWeights.ExtraBold });
            this.columnNumber.HeaderStyle = this.columnType.HeaderStyle =  this.columnDateTime.HeaderStyle = this.columnName.HeaderStyle = this.columnSubTaskName.HeaderStyle =
                                                                                                            this.columnNameValue.HeaderStyle = this.columnIdent.HeaderStyle = headerStyle;

            Style headerStyle2 = new Style(typeof(DataGridColumnHeader));
            headerStyle2.Setters.Add(new Setter() { Property = DataGridTextColumn.FontWeightProperty, Value = FontWeights.ExtraBold });
            this.columnNote.HeaderStyle = this.columnValue.HeaderStyle = headerStyle2;

            // columnNote receives this centred style here, but the later assignment of cellStyle2
            // replaces it, so Note and Value cells are not centred.
            Style cellStyle = new Style(typeof(DataGridCell));
            cellStyle.Setters.Add(new Setter() { Property = TextBlock.TextAlignmentProperty, Value = TextAlignment.Center });
            cellStyle.Setters.Add(new Setter() { Property = FrameworkElement.HorizontalAlignmentProperty, Value = HorizontalAlignment.Stretch });
            cellStyle.Setters.Add(new Setter() { Property = DataGridTextColumn.FontWeightProperty, Value = FontWeights.Bold });
            this.columnNumber.CellStyle = this.columnType.CellStyle = this.columnDateTime.CellStyle = this.columnName.CellStyle = this.columnSubTaskName.CellStyle =
                                                                this.columnNameValue.CellStyle = this.columnIdent.CellStyle = this.columnNote.CellStyle = cellStyle;

            Style cellStyle2 = new Style(typeof(DataGridCell));
            cellStyle2.Setters.Add(new Setter() { Property = DataGridTextColumn.FontWeightProperty, Value = FontWeights.Bold });
            this.columnNote.CellStyle = this.columnValue.CellStyle = cellStyle2;

            // Example: HeaderText "X" and a null DoctorActual give "Datové úložiště  - X [
            // Uživatel: Nulovy ]". The null check comes after the title, so the title still shows
            // the fallback text.
            this.Title = "Datové úložiště " + (string.IsNullOrEmpty(this.HeaderText) ? "" : " - " + this.HeaderText) + " [ Uživatel: " + (string.IsNullOrEmpty(this.DoctorActual) ? "Nulovy" : this.DoctorActual) + " ]";
            if (this.DoctorActual == null)
                this.DoctorActual = string.Empty;

            // Tracking the selection lets the Sorting handler select and scroll to the same row
            // again when the user sorts by a header.
            this.dgViewDetails.SelectionChanged += (a, b) => { this.itemToShowSelected = ((DataGrid)a).SelectedItem as ItemToShow; };
            this.dgViewDetails.Sorting += (a, b) => { this.SelectItemToShow(); };
            
            this.dgViewDetails.ItemsSource = this.dataToShow;
            // Starting font comes from the setup. WindowClosing compares the final size against
            // this value.
            dgViewDetails.FontSize = setupGlobal.Items.fontSize;

            ShowNode(this.DataNodeRoot);
        }

        /// <summary>
        /// Stores a brush under the key MyFillBrush in the window's resources, replacing any
        /// earlier brush with that key.
        /// </summary>
        public void SetColorForSelection(Color color)
        {
            this.Resources["MyFillBrush"] = new SolidColorBrush(color);
        }

        /// <summary>
        /// Chooses the text for a value. Extended values and time-span items are formatted as name
        /// and value, and anything else uses ToString.
        /// </summary>
        private void OnValueShow(TextBox element, object dataValue)
        {
            Values.DataValueExtBase dataValueExt = dataValue as Values.DataValueExtBase;
            if (dataValueExt != null)
            { element.Text = dataValueExt.ToString(DataConvert.EnumOutType.NameAndValue); return; }

            ValuesItems.ItemTimeSpanValueBase timeSpanValue = dataValue as ValuesItems.ItemTimeSpanValueBase;
            if (timeSpanValue != null)
            { element.Text = timeSpanValue.ToString(DataConvert.EnumOutType.NameAndValue); return; }

            element.Text = dataValue.ToString();
        }

        #region Algoritmus

        /// <summary>
        /// Rebuilds the grid for the children of dataNode. It resets the state, picks the level
        /// type, adds columns, fills and filters rows, sorts, restores the selection, writes the
        /// path text and enables bSelect.
        /// </summary>
        private void ShowNode(Node.DataNodeBase dataNode)
        {
            itemsCount = 0;
            this.actualNode = dataNode;

            // ItemsSource is cleared first because WPF does not allow Items.Clear while
            // ItemsSource is set. Items may still hold entries added directly when a list value
            // was shown.
            this.dgViewDetails.ItemsSource = null;
            this.dgViewDetails.Items.Clear();
            this.dataToShow.Clear();
            this.actualDataType = ConstantTypes.EnumDataValueType.None;

            // Type and date columns are always present. Columns that depend on the type are
            // appended after the switch below.
            this.CreateNewColumns(this.columnType, this.columnDateTime);

            // A null node leaves an empty grid and resets the action checkboxes for type None.
            if (this.actualNode == null)
            { this.EnableDisableAction(null, null);  return; }

            Node.DataNodeBase[] dataNodeItems = dataNode.GetChildren();

            if (dataNodeItems.Length == 0)
            {
                if ((this.actualDataType != ConstantTypes.EnumDataValueType.None) &&
                    (this.actualDataType != ConstantTypes.EnumDataValueType.InfPat))
                    this.bBackClick(null, null);

                // An empty level keeps actualDataType None, which still enables the create
                // checkbox so a first patient can be added.
                this.EnableDisableAction(null, null);
                return;
            }
            else
                for (int index = 0; index < dataNodeItems.Length; index++)
                {
                    try
                    {
                        this.actualDataType = dataNodeItems[index].Value.DataValueType;
                    }
                    catch
                    { continue; }
                    break;
                }

            // The actions are updated before the None check so they match the new level even when
            // nothing is listed.
            this.EnableDisableAction(null, null);
            if (this.actualDataType == ConstantTypes.EnumDataValueType.None)
                return;

            // A patient list shows name, birth date (Ident) and note. Device, measure and visit
            // info shows name, an optional task type and note. Other value types show one value
            // column.
            switch (this.actualDataType)
            {
                case ConstantTypes.EnumDataValueType.InfPat:
                    this.dgViewDetails.Columns.Add(this.columnName);
                    this.dgViewDetails.Columns.Add(this.columnIdent);
                    this.dgViewDetails.Columns.Add(this.columnNote);
                    break;

                case ConstantTypes.EnumDataValueType.InfDev:
                case ConstantTypes.EnumDataValueType.InfMes:
                case ConstantTypes.EnumDataValueType.InfVis:
                    this.dgViewDetails.Columns.Add(this.columnNameValue);
                    if (ShowTaskTypeName)
                        this.dgViewDetails.Columns.Add(this.columnSubTaskName);
                    this.dgViewDetails.Columns.Add(this.columnNote);
                    break;

                default:
                    this.dgViewDetails.Columns.Add(this.columnValue);
                    break;
            }

            // Rows with a null value are skipped. A HigDev row is kept only when ShowAll is set,
            // or when its name equals DeviceName (if one is set) and appears in DeviceNames (if
            // that is non-empty). Example: DeviceName "A" and DeviceNames {"A","B"} keep only the
            // device named "A". Other types are always kept.
            foreach (Node.DataNodeBase dataNodeItem in dataNodeItems)
            {
                Values.DataValueExtBase dataValue = dataNodeItem.Value;
                if (dataValue != null)
                {
                    if (this.ShowAll ||
                        (dataValue.DataType != ConstantTypes.EnumDataValueType.HigDev) ||
                        ((string.IsNullOrWhiteSpace(this.DeviceName) || (DeviceName == dataValue.Name)) &&
                         ((this.DeviceNames == null || this.DeviceNames.Length == 0) || this.DeviceNames.Contains(dataValue.Name))))
                    {
                        // Tag links the value back to its node. Double-click, edit, remove and
                        // select cast it back to the node.
                        dataValue.Tag = dataNodeItem;
                        this.dataToShow.Add(new ItemToShow() { Number = itemsCount++, data = dataValue });
                    }
                }
            }

            this.dgViewDetails.ItemsSource = this.dataToShow;

            // Patients are sorted by Name and every other level by dateTimeNoStr. SortItemToShow
            // also selects the remembered row again.
            if (this.actualDataType == ConstantTypes.EnumDataValueType.InfPat)
                this.SortItemToShow("Name");
            else
                this.SortItemToShow("dateTimeNoStr");

            // A level with a single row selects that row automatically.
            if (this.dataToShow.Count == 1)
                this.itemToShowSelected = this.dataToShow[0];

            if (this.itemToShowSelected != null)
            {
                this.dgViewDetails.SelectedItem = this.itemToShowSelected;
                this.dgViewDetails.Focus();
            }

            // Builds the path text by walking up while the node has both a value and a parent, so
            // a top node without a parent is never listed.
            if (this.actualNode.Value != null)
            {
                this.cesta.Clear();
                this.cesta.Insert(0, this.actualNode.Value);

                StringBuilder stringBuilder = new StringBuilder();
                Node.DataNodeBase rootValues = this.actualNode;
                string rootValuesTypeText = string.Empty;

                // Each level is prepended as " -> [label] name", so the text reads from the top
                // down. The label variable is not reset, so a level matching none of the six types
                // keeps the previous label.
                while (rootValues.Value != null && rootValues.Parent != null)
                {
                    if (rootValues.Value.DataType == ConstantTypes.EnumDataValueType.HigPat) rootValuesTypeText = "Pacient";
                    if (rootValues.Value.DataType == ConstantTypes.EnumDataValueType.HigVis) rootValuesTypeText = "Návštěva";
                    if (rootValues.Value.DataType == ConstantTypes.EnumDataValueType.HigMes) rootValuesTypeText = "Měření";
                    if (rootValues.Value.DataType == ConstantTypes.EnumDataValueType.HigDev) rootValuesTypeText = "Program";
                    if (rootValues.Value.DataType == ConstantTypes.EnumDataValueType.HigSet) rootValuesTypeText = "Set";
                    if (rootValues.Value.DataType == ConstantTypes.EnumDataValueType.HigLst) rootValuesTypeText = "List";

                    if (rootValues.Value != null)
                        this.cesta.Insert(0, rootValues.Value);

                    // With hidden levels, visit and measure are left out of the text but are still
                    // added to cesta.
                    bool isViewItem = true;
                    if (this.HideVisitAndMeasureLevels)
                    {
                        if (rootValues.Value.DataType == ConstantTypes.EnumDataValueType.HigVis)
                            isViewItem = false;

                        if (rootValues.Value.DataType == ConstantTypes.EnumDataValueType.HigMes)
                            isViewItem = false;
                    }
                    
                    if (isViewItem)
                        stringBuilder.Insert(0, !string.IsNullOrWhiteSpace(rootValues.Value.Name) ? rootValues.Value.Name : "...").Insert(0, "[" + rootValuesTypeText + "] ").Insert(0, " -> ");

                    rootValues = rootValues.Parent;
                }

                // Drops the leading " -> " (4 characters). Example: " -> [Pacient] P1 -> [Program]
                // X" becomes "[Pacient] P1 -> [Program] X".
                if (stringBuilder.Length > 4)
                    stringBuilder.Remove(0, 4);

                this.tbStoragePath.Text = stringBuilder.ToString();
            }

            // A device info list needs the DeviceOne or DeviceMany flag, and a patient list needs
            // PatientOne or PatientMany. Any other level is enabled only when SelectLevel equals
            // All exactly.
            this.bSelect.IsEnabled = false;
            if ((dataNodeItems != null) && (dataNodeItems.Length != 0))
            {
                switch (this.actualDataType)
                {
                    case ConstantTypes.EnumDataValueType.InfDev:
                        this.bSelect.IsEnabled = (this.SelectLevel & UniversalStorageV4.Constants.EnumSelectLevelType.DeviceOne) != 0 || (this.SelectLevel & UniversalStorageV4.Constants.EnumSelectLevelType.DeviceMany) != 0;
                        break;

                    case ConstantTypes.EnumDataValueType.InfPat:
                        this.bSelect.IsEnabled = (this.SelectLevel & UniversalStorageV4.Constants.EnumSelectLevelType.PatientOne) != 0 || (this.SelectLevel & UniversalStorageV4.Constants.EnumSelectLevelType.PatientMany) != 0;
                        break;

                    default:
                        this.bSelect.IsEnabled = this.SelectLevel == UniversalStorageV4.Constants.EnumSelectLevelType.All;
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces any sort on the default view of the current ItemsSource with one ascending key.
        /// itemName must name an ItemToShow property. The method then selects the remembered row
        /// again.
        /// </summary>
        private void SortItemToShow(string itemName)
        {
            ICollectionView dataView = CollectionViewSource.GetDefaultView(dgViewDetails.ItemsSource);
            dataView.SortDescriptions.Clear();
            dataView.SortDescriptions.Add(new SortDescription(itemName, ListSortDirection.Ascending));
            dataView.Refresh();

            this.SelectItemToShow();
        }

        /// <summary>
        /// Does nothing until a row has been remembered. Scrolling keeps the row visible after the
        /// order changes.
        /// </summary>
        private void SelectItemToShow()
        {
            if (this.itemToShowSelected != null)
            {
                this.dgViewDetails.SelectedItem = this.itemToShowSelected;
                this.dgViewDetails.Focus();
                this.dgViewDetails.ScrollIntoView(this.itemToShowSelected);
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Uses the held modifier keys. Shift lists the info groups of the selected info row,
        /// Control loads the row's node and passes its value to GraphData.Show, and no modifier
        /// descends a level or opens the value. bGoClick also calls it, with null arguments.
        /// </summary>
        private void dgViewDetailsMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Numbering and the action checkboxes are reset on every call, even when the method
            // returns early afterwards.
            itemsCount = 0;
            this.EnableDisableAction(null, null);

            if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                if (this.dgViewDetails.SelectedItem == null) return;

                ItemToShow itemToShow = this.dgViewDetails.SelectedItem as ItemToShow;
                if (itemToShow == null) return;

                ValuesInfos.DataValueInfoHighBase dataValueInfo = itemToShow.data as ValuesInfos.DataValueInfoHighBase;
                if (dataValueInfo == null) return;

                // Replaces the columns with type, name and value to suit the flattened group
                // items.
                this.CreateNewColumns(this.columnType, this.columnNameValue, this.columnValue);

                List<Values.DataValueExtBase> list = new List<Values.DataValueExtBase>();
                foreach (InfGroups.InfoGroup group in dataValueInfo.InfoGroups.GetAll())
                    foreach (Values.DataValueExtBase item in group.ItemsAllBase)
                    {
                        // Overwrites each group item's Tag with a group label, which becomes the
                        // grouping key. Example: a group "Basic" with 4 items gives "GroupName:
                        // Basic (Items = 4)".
                        item.Tag = "GroupName: " + group.Name + " (Items = " + group.Items.Count + ")";
                        list.Add(item);
                    }

                // Grouping on Tag shows one section per info group. This view replaces dataToShow
                // as ItemsSource until the next ShowNode.
                ListCollectionView collectionView = new ListCollectionView(list);
                collectionView.GroupDescriptions.Add(new PropertyGroupDescription("Tag"));

                this.dgViewDetails.ItemsSource = null;
                this.dgViewDetails.ItemsSource = collectionView;
            }
            else
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (this.dgViewDetails.SelectedItem == null) return;

                ItemToShow itemToShow = this.dgViewDetails.SelectedItem as ItemToShow;
                if (itemToShow == null) return;

                ValuesInfos.DataValueInfoHighBase dataValueInfo = itemToShow.data as ValuesInfos.DataValueInfoHighBase;
                if (dataValueInfo != null)
                {
                    Node.DataNodeBase node = dataValueInfo.Tag as Node.DataNodeBase;
                    if (node == null) return;

                    // The node is loaded before its value is passed on, so the value comes from
                    // the loaded node.
                    node.Load();
                    GraphData.Show(node.Value);
                }
            }
            else
            {
                if (this.dgViewDetails.SelectedItem == null) return;

                ItemToShow itemToShow = this.dgViewDetails.SelectedItem as ItemToShow;
                if (itemToShow == null) return;

                ValuesInfos.DataValueInfoHighBase dataValueInfo = itemToShow.data as ValuesInfos.DataValueInfoHighBase;
                if (dataValueInfo != null)
                {
                    Node.DataNodeBase node = dataValueInfo.Tag as Node.DataNodeBase;
                    if (node == null) return;

                    // Rows at MinLevel do not open, which makes it the deepest level that can be
                    // browsed.
                    if (node.Type == this.MinLevel) 
                        return;

                    // With hidden levels, follows the first-child chain from a patient down to a
                    // measure node. A level without children makes the indexing throw, which shows
                    // an error and falls back to the patient's parent.
                    if (this.HideVisitAndMeasureLevels && node.Value.DataType == ConstantTypes.EnumDataValueType.HigPat)
                    {
                        Node.DataNodeBase selectActualPatient = node;
                        try
                        {
                            while (node.Value.DataType != ConstantTypes.EnumDataValueType.HigMes)
                                node = node.GetChildren()[0];
                        }
                        catch
                        {
                            MessageBox.Show("Tento záznam je poškozený!", "!!! Chyba !!!");
                            node = selectActualPatient.Parent;
                        }
                    }

                    this.ShowNode(node);
                    return;
                }

                // A row that is not an info value goes first to ViewerDataBase.View, which returns
                // true when it has handled the value.
                Values.DataValueExtBase dataValue = itemToShow.data;
                if (dataValue == null)
                    return;

                if (Viewers.ViewerDataBase.View(dataValue))
                    return;

                // Otherwise the grid's Items are filled directly after clearing ItemsSource. The
                // columns are left as ShowNode built them.
                switch (dataValue.DataType)
                {
                    case ConstantTypes.EnumDataValueType.Lst:
                        {
                            this.dgViewDetails.ItemsSource = null;
                            string text = null;
                            // Each list entry is added as text, and an entry whose conversion
                            // fails is replaced by an error placeholder.
                            for (int i = 0; i < ((Values.DataValueListBase)dataValue).ValueCount; i++)
                            {
                                if (((Values.DataValueListBase)dataValue).ValueToString(i, out text))
                                    this.dgViewDetails.Items.Add(text);
                                else
                                    this.dgViewDetails.Items.Add("!!! Chybna hodnota !!!");
                            }
                        }
                        break;

                    case ConstantTypes.EnumDataValueType.ItmsNumPrm:
                    case ConstantTypes.EnumDataValueType.ItmsTmsPrm:
                    case ConstantTypes.EnumDataValueType.ItmsTmsPnt3D:
                        {
                            this.dgViewDetails.ItemsSource = null;
                            Values.DataValueItemsAnyValueBase dataValueItems = (Values.DataValueItemsAnyValueBase)dataValue;
                            Values.ItemAnyValueBase dataValueBase = null;
                            // Items whose ValueToBase fails are skipped, so the grid can hold
                            // fewer rows than ValueCount.
                            for (int i = 0; i < dataValueItems.ValueCount; i++)
                            {
                                if (dataValueItems.ValueToBase(i, out dataValueBase))
                                    this.dgViewDetails.Items.Add(dataValueBase);
                            }
                        }
                        break;

                    case ConstantTypes.EnumDataValueType.ItmsNamPrm:
                        {
                            this.dgViewDetails.ItemsSource = null;
                            Values.DataValueItemsAnyValueBase dataValueItems = (Values.DataValueItemsAnyValueBase)dataValue;
                            Values.ItemAnyValueBase dataValueBase = null;
                            for (int i = 0; i < dataValueItems.ValueCount; i++)
                            {
                                if (dataValueItems.ValueToBase(i, out dataValueBase))
                                    this.dgViewDetails.Items.Add(dataValueBase);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces all grid columns with the given ones, in the given order, and resets numbering.
        /// </summary>
        private void CreateNewColumns(params DataGridColumn[] colums)
        {
            itemsCount = 0;
            this.dgViewDetails.Columns.Clear();
            foreach (DataGridColumn column in colums)
                this.dgViewDetails.Columns.Add(column);
        }

        /// <summary>
        /// Serves as the guard checkboxes' handler and, with null arguments, as a reset. Each call
        /// unchecks every guard except the one just checked. A button is enabled only while its
        /// guard is checked and the level allows it: create on a patient or empty list, edit on a
        /// patient or device list, and remove on any list. A null sender disables all three.
        /// </summary>
        private void EnableDisableAction(object sender, RoutedEventArgs e)
        {
            string controlName = null;
            bool controlIsChecked = false;

            if (sender != null)
            {
                // A non-null sender is cast to CheckBox, so only checkboxes may be wired to this
                // handler.
                controlName = ((CheckBox)sender).Name;
                controlIsChecked = ((CheckBox)sender).IsChecked.Value;
            }

            this.cbCreateEnable.IsEnabled = (this.actualDataType == ConstantTypes.EnumDataValueType.InfPat) || (this.actualDataType == ConstantTypes.EnumDataValueType.None);
            this.cbCreateEnable.IsChecked = this.bCreate.IsEnabled = ((controlName == "cbCreateEnable") && controlIsChecked && ((this.actualDataType == ConstantTypes.EnumDataValueType.InfPat) || (this.actualDataType == ConstantTypes.EnumDataValueType.None)));
            this.cbEditEnable.IsEnabled = (this.actualDataType == ConstantTypes.EnumDataValueType.InfPat) || (this.actualDataType == ConstantTypes.EnumDataValueType.InfDev);
            this.cbEditEnable.IsChecked = this.bEdit.IsEnabled = ((controlName == "cbEditEnable") && controlIsChecked && ((this.actualDataType == ConstantTypes.EnumDataValueType.InfPat) || (this.actualDataType == ConstantTypes.EnumDataValueType.InfDev)));
            this.cbRemoveEnable.IsChecked = this.bRemove.IsEnabled = ((controlName == "cbRemoveEnable") && controlIsChecked);
        }

        /// <summary>
        /// Goes up one level. With hidden levels, Back from a measure node goes to the tree's top
        /// node instead. At a node without a parent, the same node is shown again.
        /// </summary>
        private void bBackClick(object sender, RoutedEventArgs e)
        {
            if (this.actualNode == null) return;

            if (this.HideVisitAndMeasureLevels && this.actualNode.Value.DataType == ConstantTypes.EnumDataValueType.HigMes)
            {
                while (this.actualNode.Parent != null)
                    this.actualNode = this.actualNode.Parent;
            }
            else
            if (this.actualNode.Parent != null)
                this.actualNode = this.actualNode.Parent;

            this.ShowNode(this.actualNode);
        }

        /// <summary>
        /// Needs exactly one selected row, then runs the double-click logic. Held Shift or Control
        /// keys still take effect because that logic reads Keyboard.Modifiers.
        /// </summary>
        private void bGoClick(object sender, RoutedEventArgs e)
        {
            if (this.dgViewDetails.SelectedItems.Count != 1)
            {
                System.Windows.MessageBox.Show("Před touto akci je potřeba označit nějakou položku!", "Chyba vyberu");
                return;
            }

            dgViewDetailsMouseDoubleClick(null, null);
        }

        /// <summary>
        /// Acts on the current node's own type. Under the root it adds a patient with basic items
        /// and the doctor list. Under a patient it adds a Visit, and under a visit it adds a
        /// Measure. Other types add nothing.
        /// </summary>
        private void bCreateClick(object sender, RoutedEventArgs e)
        {
            switch (this.actualNode.Value.DataType)
            {
                case ConstantTypes.EnumDataValueType.Root:
                    ValuesInfos.DataValueInfoPatient patient = new ValuesInfos.DataValueInfoPatient("Patient");
                    patient.DateTime = DateTime.Now;

                    InfGroups.InfoGroup infoGroupBasic = patient.InfoGroups.Add(ConstantItem.Patient.InfoGroups.Basic);
                    infoGroupBasic.Items.Add<Values.DataValuePrimitiveString>(ConstantItem.Patient.InfoGroups.BasicItems.NameFirst);
                    infoGroupBasic.Items.Add<Values.DataValuePrimitiveString>(ConstantItem.Patient.InfoGroups.BasicItems.NameLast);
                    infoGroupBasic.Items.Add<Values.DataValuePrimitiveString>(ConstantItem.Patient.InfoGroups.BasicItems.Ident);
                    infoGroupBasic.Items.Add<Values.DataValuePrimitiveString>(ConstantItem.Patient.InfoGroups.BasicItems.Note);

                    patient.InfoGroups.Add(ConstantItem.Patient.InfoGroups.Doctor).Items.Add(new Values.DataValueListString(ConstantItem.Patient.InfoGroups.DoctorItems.Names, new string[] { DoctorActual }));

                    // With hidden levels, the new patient also gets a Visit containing a Measure,
                    // so drilling into it finds a measure node.
                    Node.DataNodeBase node = this.actualNode.AddChild(patient);
                    if (this.HideVisitAndMeasureLevels)
                        node.AddChild(new ValuesInfos.DataValueInfoVisit("Visit")).AddChild(new ValuesInfos.DataValueInfoMeasure("Measure"));
                    // Links the value to its node, as ShowNode does, so edit, remove and select
                    // work on the new row.
                    patient.Tag = node;

                    this.itemToShowSelected = new ItemToShow() { data = patient };
                    this.dataToShow.Insert(0, this.itemToShowSelected);
                    // A single row means the list was empty before, so the patient columns were
                    // never added. Calling ShowNode on DataNodeRoot rebuilds them. Otherwise
                    // re-sorting by Name places and selects the new row.
                    if (this.dataToShow.Count == 1)
                        this.ShowNode(this.DataNodeRoot);
                    else
                        this.SortItemToShow("Name");
                    break;

                case ConstantTypes.EnumDataValueType.HigPat:
                    this.actualNode.AddChild(new ValuesInfos.DataValueInfoVisit("Visit"));
                    break;

                case ConstantTypes.EnumDataValueType.HigVis:
                    this.actualNode.AddChild(new ValuesInfos.DataValueInfoMeasure("Measure"));
                    break;
            }
            this.cbCreateEnable.IsChecked = false;
        }

        /// <summary>
        /// Needs exactly one row whose node holds info. It makes sure the expected groups and items
        /// exist for a patient or device before DlgItemsForm edits the info groups, then updates
        /// the name, the node and the row. Any other node type returns before the dialog.
        /// </summary>
        private void bEditClick(object sender, RoutedEventArgs e)
        {
            if (this.dgViewDetails.SelectedItems.Count != 1)
            {
                System.Windows.MessageBox.Show("Zobrazit podrobnosti / editovat lze pouze jednu polozku", "Chyba vyberu");
                return;
            }

            this.itemToShowSelected = (ItemToShow)this.dgViewDetails.SelectedItem;
            if (this.itemToShowSelected == null) return;

            Node.DataNodeBase dataNode = (Node.DataNodeBase)this.itemToShowSelected.data.Tag;

            if (!dataNode.Value.IsInfoItem)
            {
                System.Windows.MessageBox.Show("Zobrazit podrobnosti / editovat lze pouze polozku obsahujici informace", "Chyba vyberu");
                return;
            }

            ValuesInfos.DataValueInfoHighBase dataValueInfo = (ValuesInfos.DataValueInfoHighBase)dataNode.Value;

            switch (dataNode.Type)
            {
                case Node.DataNodeBase.EnumType.Patient:
                    {
                        // GetOrCreate adds any missing basic items, so the dialog always shows
                        // these fields even for older entries.
                        InfGroups.InfoGroup Basic = dataValueInfo.InfoGroups.GetOrCreate(ConstantItem.Patient.InfoGroups.Basic);

                        Basic.Items.GetOrCreate<Values.DataValuePrimitiveString>(ConstantItem.Patient.InfoGroups.BasicItems.NameFirst);
                        Basic.Items.GetOrCreate<Values.DataValuePrimitiveString>(ConstantItem.Patient.InfoGroups.BasicItems.NameLast);
                        Basic.Items.GetOrCreate<Values.DataValuePrimitiveString>(ConstantItem.Patient.InfoGroups.BasicItems.Ident);
                        Basic.Items.GetOrCreate<Values.DataValuePrimitiveString>(ConstantItem.Patient.InfoGroups.BasicItems.Note);
                    }
                    break;

                case Node.DataNodeBase.EnumType.Device:
                    {
                        InfGroups.InfoGroup infoGroupBasic = dataValueInfo.InfoGroups.GetOrCreate(ConstantItem.Device.InfoGroups.Basic);
                        infoGroupBasic.Items.GetOrCreate<Values.DataValuePrimitiveString>(ConstantItem.Device.InfoGroups.BasicItems.Note);
                    }
                    break;

                default:
                    return;
            }

            DlgItemsForm dlgItems = new DlgItemsForm()
            {
                StartPosition = System.Windows.Forms.FormStartPosition.CenterParent,
                Name = "Nastavení údajů pro : " + dataValueInfo.Name,
                Infos = dataValueInfo.InfoGroups
            };

            dlgItems.ShowDialog();

            switch (dataNode.Type)
            {
                case Node.DataNodeBase.EnumType.Patient:
                    {
                        InfGroups.InfoGroup Basic = dataValueInfo.InfoGroups.Get(ConstantItem.Patient.InfoGroups.Basic);
                        // Joins first and last name with one space. Example: "A" and "B" give "A
                        // B".
                        dataValueInfo.Name = Opravy.GetNameFirst(Basic) + " " + Opravy.GetNameLast(Basic);
                    }
                    break;

                case Node.DataNodeBase.EnumType.Visit:
                    {
                        InfGroups.InfoGroup Basic = dataValueInfo.InfoGroups.Get(ConstantItem.Visit.InfoGroups.Basic);
                        dataValueInfo.Name = Basic.Items.Get<Values.DataValuePrimitiveString>(ConstantItem.Visit.InfoGroups.BasicItems.Name).Value;
                    }
                    break;

                case Node.DataNodeBase.EnumType.Measure:
                    {
                        InfGroups.InfoGroup Basic = dataValueInfo.InfoGroups.Get(ConstantItem.Measure.InfoGroups.Basic);
                        dataValueInfo.Name = Basic.Items.Get<Values.DataValuePrimitiveString>(ConstantItem.Measure.InfoGroups.BasicItems.Name).Value;
                    }
                    break;
            }

            // Runs after the name is recomputed, so the node sees the final name.
            dataNode.Update();

            // Raises a change notification on the row so that its bound cells show the edited
            // name.
            if (this.itemToShowSelected != null)
                this.itemToShowSelected.OnPropertyChanged();

            // Re-sorts by Name on every level. The sort also selects the edited row again.
            this.SortItemToShow("Name");

            this.cbEditEnable.IsChecked = false;
        }

        /// <summary>
        /// Needs exactly one row and a Yes answer. The row leaves dataToShow, and its node, taken
        /// from Tag, is removed from the current node's children.
        /// </summary>
        private void bRemoveClick(object sender, RoutedEventArgs e)
        {
            if (this.dgViewDetails.SelectedItems.Count != 1)
            {
                MessageBox.Show("Není označena / vybrána žádná položka!", "!!! Chyba vyberu !!!");
                return;
            }

            if (MessageBox.Show("Opravdu chcete vymazat oznacene zaznamy", "Vymazani zaznamu", MessageBoxButton.YesNo) != MessageBoxResult.Yes) 
                return;

            ItemToShow itemToShow = (ItemToShow)this.dgViewDetails.SelectedItem;

            this.dataToShow.Remove(itemToShow);
            this.actualNode.RemoveChild((Node.DataNodeBase)itemToShow.data.Tag);
            this.cbRemoveEnable.IsChecked = false;
        }

        /// <summary>
        /// Needs at least one row. For each row it records the node and its ancestors, nearest
        /// parent first, stores the array in DataNodeSelected and sets DialogResult to true.
        /// </summary>
        private void bSelectClick(object sender, RoutedEventArgs e)
        {
            if (dgViewDetails.SelectedItems.Count == 0)
            {
                System.Windows.MessageBox.Show("Pred stiskem OK musi byt vybrana nejaka polozka!", "Chyba vyberu");
                return;
            }

            List<StorageDataValueInfo> list = new List<StorageDataValueInfo>();

            // OfType skips rows that are not ItemToShow, such as text lines added when a list
            // value was shown.
            foreach (ItemToShow itemToShow in dgViewDetails.SelectedItems.OfType<ItemToShow>())
            {
                Node.DataNodeBase node = (Node.DataNodeBase)itemToShow.data.Tag;

                StorageDataValueInfo selectInfo = new StorageDataValueInfo(node.Value, node);
                Node.DataNodeBase nodeParent = node;
                while (nodeParent.Parent != null)
                {
                    // The parent is taken before AddPath, so a failing AddPath is ignored and the
                    // walk still moves up and ends at the top.
                    try
                    {
                        nodeParent = nodeParent.Parent;
                        selectInfo.AddPath(new StorageDataValue(nodeParent.Value, nodeParent));
                    }
                    catch
                    {
                    }
                }

                // Removes the last entry, which is the topmost ancestor. Example: device, then
                // patient, then root gives the path [patient, root], which becomes [patient].
                if (selectInfo.path.Count > 0)
                    selectInfo.path.RemoveAt(selectInfo.path.Count - 1);

                list.Add(selectInfo);
            }

            this.DataNodeSelected = list.ToArray();
            this.DialogResult = true;
        }

        /// <summary>
        /// Re-shows the current level so the device filter is applied or lifted at once.
        /// </summary>
        private void ShowAllOnCheckChange(object sender, RoutedEventArgs e)
        {
            this.ShowAll = cbShowAll.IsChecked.Value;
            this.ShowNode(this.actualNode);
        }

        #endregion

        /// <summary>
        /// Truncates the size to an integer, then subtracts 2 while it is above 10. Example: 11.5
        /// becomes 9, and 12 becomes 10 and then stops.
        /// </summary>
        private void bFontMinus_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgViewDetails.FontSize > 10)
                this.dgViewDetails.FontSize = (int)this.dgViewDetails.FontSize - 2;
        }

        /// <summary>
        /// Adds 2 after truncation while the size is below 50. Example: 49 becomes 51.
        /// </summary>
        private void bFontPlus_Click(object sender, RoutedEventArgs e)
        {
            if (this.dgViewDetails.FontSize < 50)
                this.dgViewDetails.FontSize = (int)this.dgViewDetails.FontSize + 2;
        }

        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Compares integer parts only, so a change smaller than one point does not trigger a
            // save.
            if ((int)dgViewDetails.FontSize != (int)setupGlobal.Items.fontSize)
            {
                setupGlobal.Items.fontSize = dgViewDetails.FontSize;
                setupGlobal.Save();
            }
        }
    }
}
