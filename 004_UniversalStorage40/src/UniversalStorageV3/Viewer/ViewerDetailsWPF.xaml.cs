/*
 * A WPF window for browsing a tree of DataNodeBase nodes one level at a time in a DataGrid, for
 * creating, editing or removing entries, and for returning a selection to the caller. WindowLoaded
 * styles the reusable columns, sets the title and calls ShowNode on DataNodeRoot. ShowNode picks
 * the columns from the data type of the first readable child, fills the shared dataToShow
 * collection, sorts it and writes a breadcrumb path. Double-click (or the Go button) descends into
 * a child or expands a leaf value, Back climbs, and the create/edit/remove buttons are armed one
 * at a time by checkboxes through EnableDisableAction. Each listed value's Tag is set to its own
 * node, which lets every handler get from a grid row back to the tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Data;

using UniversalDataV3.Node;
using UniversalDataV3.Values;
using UniversalDataV3;
using UniversalDataV3.Convert;
using UniversalDataV3.ValuesInfos;
using UniversalDataV3.ValuesItems;
using UniversalDataV3.InfGroups;
using System.Collections.ObjectModel;

namespace UniversalStorageV3.Viewer
{
    public partial class ViewerDetailsWPF : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        #region Constant

        #endregion

        #region Constructor
        /// <summary>
        /// Sets the default navigation and selection settings; callers change these public
        /// properties after construction and before the window loads, because ShowNode reads them
        /// when it runs from WindowLoaded.
        /// </summary>
        public ViewerDetailsWPF()
        {
            InitializeComponent();
            MaxLevel = DataNodeBase.EnumType.Patient;
            MinLevel = DataNodeBase.EnumType.Program;
            SelectLevel = Constants.EnumSelectLevelType.DeviceOne;
            HideVisitAndMeasureLevels = true;
        }

        #endregion

        #region Private Data
        /// <summary>
        /// Node whose children are listed in the grid; replaced by ShowNode and bBackClick, and
        /// null when nothing is shown.
        /// </summary>
        private DataNodeBase actualNode = null;

        /// <summary>
        /// The column objects are created once and reused: CreateNewColumns and ShowNode add
        /// whichever subset a level needs, so the header and cell styles set in WindowLoaded stay
        /// with them; each binding path names a property of the row items.
        /// </summary>
        DataGridTextColumn columnNumber = new DataGridTextColumn() { Header = "...", MinWidth = 30, Binding = new Binding("Number") };
        DataGridTextColumn columnType = new DataGridTextColumn() { Header = "Typ", MinWidth = 30, Binding = new Binding("Type") };
        DataGridTextColumn columnDateTime = new DataGridTextColumn() { Header = " Datum / Čas ", MinWidth = 100, Binding = new Binding("DateTime") };
        DataGridTextColumn columnName = new DataGridTextColumn() { Header = " Jméno ", Binding = new Binding("Name") };
        DataGridTextColumn columnNameValue = new DataGridTextColumn() { Header = " Název ", Binding = new Binding("Name") };
        DataGridTextColumn columnIdent = new DataGridTextColumn() { Header = " Datum narození ", MinWidth = 100, Binding = new Binding("Ident") };
        /// <summary>
        /// Note and Value take star width so they fill whatever horizontal space the fixed columns
        /// leave.
        /// </summary>
        DataGridTextColumn columnNote = new DataGridTextColumn() { Header = " Poznámka ", Width = new DataGridLength(1, DataGridLengthUnitType.Star), Binding = new Binding("Note") };
        DataGridTextColumn columnValue = new DataGridTextColumn() { Header = " Hodnota ", Width = new DataGridLength(1, DataGridLengthUnitType.Star), Binding = new Binding("Value") };

        /// <summary>
        /// Chain of values from the ancestors down to the current node, rebuilt by inserting at the
        /// front while ShowNode walks up the parents.
        /// </summary>
        List<DataValueExtBase> cesta = new List<DataValueExtBase>();

        /// <summary>
        /// Data type of the current level, taken from the first child whose value can be read; it
        /// drives the column set, sort key, button enabling and checkbox availability, and
        /// NoUserData means no such child was found.
        /// </summary>
        UniversalDataV3.Constants.ConstantTypes.EnumDataValueType actualDataType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.NoUserData;

        #endregion

        #region Public Properties

        /// <summary>
        /// Node shown when the window loads, and reloaded when the first patient is created.
        /// </summary>
        public DataNodeBase DataNodeRoot { get; set; }

        /// <summary>
        /// When true, Visit and Measure levels are skipped: a double-click on a patient walks down
        /// to its Measure, Back from a Measure returns to the top node, the breadcrumb omits those
        /// levels, and a new patient gets a Visit and Measure child.
        /// </summary>
        public bool HideVisitAndMeasureLevels { get; set; }

        public DataNodeBase.EnumType MaxLevel { get; set; }

        /// <summary>
        /// A double-click never descends into a node whose type equals this level.
        /// </summary>
        public DataNodeBase.EnumType MinLevel { get; set; }

        /// <summary>
        /// Flags tested in ShowNode to enable the Select button: PatientOne/PatientMany for patient
        /// lists, DeviceOne/DeviceMany for program lists, and other lists only when the value
        /// equals All.
        /// </summary>
        public Constants.EnumSelectLevelType SelectLevel { get; set; }

        /// <summary>
        /// When non-blank and ShowAll is off, Program values with a different Name are left out of
        /// the grid.
        /// </summary>
        public string DeviceName {get; set;}

        /// <summary>
        /// When non-empty and ShowAll is off, Program values must also have a Name in this array,
        /// so a value is shown only if it passes both this and the DeviceName test.
        /// </summary>
        public string[] DeviceNames  {get; set;}

        /// <summary>
        /// Shown in the window title and stored in the doctor list of each patient created by
        /// bCreateClick.
        /// </summary>
        public string DoctorActual { get; set; }

        public string HeaderText { get; set; }

        /// <summary>
        /// Result of the dialog, filled by bSelectClick just before it sets DialogResult.
        /// </summary>
        public StorageDataValueInfo[] DataNodeSelected { get; set; }

        /// <summary>
        /// When true the device-name filters in ShowNode are bypassed; toggled by
        /// ShowAllOnCheckChange.
        /// </summary>
        private bool ShowAll { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Builds shared styles, sets the title, hooks grid events and shows the root level; runs
        /// once when the window is loaded.
        /// </summary>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            ShowAll = false;

            // Short columns get centred, extra-bold headers; Note and Value get bold headers
            // without centring.
            Style dataGridColumnHeaderStyleCenter = new Style(typeof(DataGridColumnHeader));
            dataGridColumnHeaderStyleCenter.Setters.Add(new Setter(HorizontalContentAlignmentProperty, HorizontalAlignment.Center));
            dataGridColumnHeaderStyleCenter.Setters.Add(new Setter(FontWeightProperty, FontWeights.ExtraBold));
            columnNumber.HeaderStyle = columnType.HeaderStyle = columnDateTime.HeaderStyle = columnName.HeaderStyle = columnNameValue.HeaderStyle = columnIdent.HeaderStyle = dataGridColumnHeaderStyleCenter;

            Style dataGridColumnHeaderStyleBold = new Style(typeof(DataGridColumnHeader));
            dataGridColumnHeaderStyleBold.Setters.Add(new Setter(FontWeightProperty, FontWeights.ExtraBold));
            columnNote.HeaderStyle = columnValue.HeaderStyle = dataGridColumnHeaderStyleBold;


            Style dataGridColumnCellStyleCenter = new Style(typeof(DataGridCell));
            dataGridColumnCellStyleCenter.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Center));
            dataGridColumnCellStyleCenter.Setters.Add(new Setter(HorizontalAlignmentProperty, HorizontalAlignment.Stretch));
            dataGridColumnCellStyleCenter.Setters.Add(new Setter(FontWeightProperty, FontWeights.Bold));
            // Note is assigned the centred cell style here, but the assignment below replaces it,
            // so Note cells end with the bold style like Value.
            columnNumber.CellStyle = columnType.CellStyle = columnDateTime.CellStyle = columnName.CellStyle = columnNameValue.CellStyle = columnIdent.CellStyle = columnNote.CellStyle = dataGridColumnCellStyleCenter;

            Style dataGridColumnCellStyleBold = new Style(typeof(DataGridCell));
            dataGridColumnCellStyleBold.Setters.Add(new Setter(FontWeightProperty, FontWeights.Bold));
            columnNote.CellStyle = columnValue.CellStyle = dataGridColumnCellStyleBold;

            // Empty HeaderText drops the dash part, and an empty or null DoctorActual shows a
            // placeholder user name instead.
            Title = "Datové úložiště " + (String.IsNullOrEmpty(HeaderText) ? "" : " - " + HeaderText) + " [ Uživatel: " + (String.IsNullOrEmpty(DoctorActual) ? "Nulovy" : DoctorActual) + " ]";
            // Normalised after the title is built so that later code, such as the doctor list of a
            // new patient, gets an empty string rather than null.
            if (DoctorActual == null)
            {
                DoctorActual = string.Empty;
            }

            // Remembers the row the user selected so ShowNode, sorting and editing can select it
            // again after the view is rebuilt.
            dgViewDetails.SelectionChanged += delegate(object a, SelectionChangedEventArgs b)
            {
                itemToShowSelected = ((DataGrid)a).SelectedItem as ItemToShow;
                
            };
            // Re-selects and scrolls to the remembered row whenever the user sorts by a column
            // header.
            dgViewDetails.Sorting += delegate(object a, DataGridSortingEventArgs b)
            {
                SelectItemToShow();
            };
            
            dgViewDetails.ItemsSource = dataToShow;

            ShowNode(DataNodeRoot);
        }

        /// <summary>
        /// Replaces the window resource stored under the MyFillBrush key with a solid brush of the
        /// given color.
        /// </summary>
        public void SetColorForSelection(System.Windows.Media.Color color)
        {
            Resources["MyFillBrush"] = new System.Windows.Media.SolidColorBrush(color);
        }

        /// <summary>
        /// Writes a value into a text box, using the library's text-box formatting for
        /// DataValueExtBase and ItemTimeSpanValueBase values and plain ToString for anything else.
        /// </summary>
        private void OnValueShow(TextBox element, object dataValue)
        {
            DataValueExtBase a = dataValue as DataValueExtBase;
            if (a != null)
            {
                element.Text = a.ToString(DataConvert.EnumOutType.ToTextBox, DataConvert.EnumStringFormat.Actual);
            }
            else
            {
                ItemTimeSpanValueBase b = dataValue as ItemTimeSpanValueBase;
                if (b != null)
                {
                    element.Text = b.ToString(DataConvert.EnumOutType.ToTextBox, DataConvert.EnumStringFormat.Actual);
                }
                else
                    element.Text = dataValue.ToString();
            }
        }
        /// <summary>
        /// Items source of the grid; cleared and refilled by ShowNode, prepended to by bCreateClick
        /// and shrunk by bRemoveClick.
        /// </summary>
        public ObservableCollection<ItemToShow> dataToShow = new ObservableCollection<ItemToShow>();
        /// <summary>
        /// Row to re-select after the grid is rebuilt; ShowNode does not clear it, and it is also
        /// set when a patient is created or edited.
        /// </summary>
        ItemToShow itemToShowSelected = null;

        /// <summary>
        /// Lists the children of a node; the order below matters, since the columns, rows, sort,
        /// breadcrumb and Select button all depend on the type found in the child scan.
        /// </summary>
        private void ShowNode(DataNodeBase dataNode)
        {
            itemsCount = 0;
            actualNode = dataNode;
            // ItemsSource is detached before Items.Clear because WPF refuses to clear Items while
            // a source is bound; leaf views fill Items directly, and this removes their rows.
            dgViewDetails.ItemsSource = null;
            dgViewDetails.Items.Clear();
            dgViewDetails.ItemsSource = dataToShow;
            dataToShow.Clear();

            // Reset so that the type of the previously shown level cannot leak into this one.
            actualDataType = UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.NoUserData;

            // Type and DateTime are the leading columns of every level; the type-specific columns
            // are appended after the scan.
            CreateNewColumns(new DataGridColumn[] { columnType, columnDateTime });

            // With no node the grid stays empty and only the checkboxes and their buttons are
            // reset.
            if (actualNode == null)
            {
                EnableDisableAction(null, null);
                return;
            }

            DataNodeBase[] childs = dataNode.GetChildren();
            // A node with no children leaves only the two base columns and skips the breadcrumb
            // and the Select button update.
            if (childs.Length == 0)
            {
                if (actualDataType != UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.NoUserData && actualDataType != UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient)
                {
                    bBackClick(null, null);
                }
                EnableDisableAction(null, null);
                return;
            }
            else
            {
                // The first child whose value type can be read decides the type for the whole
                // level; a child with a null Value throws on the access, the exception is
                // swallowed and the next child is tried.
                for (int i = 0; i < childs.Length; i++)
                {
                    try
                    {
                        actualDataType = childs[i].Value.DataValueType;
                        break;
                    }
                    catch
                    {
                    }
                }
            }
            // Called with a null sender, so all three action checkboxes are unchecked and their
            // buttons disabled, while Create and Edit availability follows the new type.
            EnableDisableAction(null, null);

            if (actualDataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.NoUserData)
            {
                return;
            }

            // Patients show name, identifier and note; program, visit and measure info shows name
            // and note; any other type shows a single value column.
            switch (actualDataType)
            {
                case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient:
                    dgViewDetails.Columns.Add(columnName);
                    dgViewDetails.Columns.Add(columnIdent);
                    dgViewDetails.Columns.Add(columnNote);
                    
                    break;
                case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoProgram:
                case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoMeasure:
                case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoVisit:
                    dgViewDetails.Columns.Add(columnNameValue);
                    dgViewDetails.Columns.Add(columnNote);

                    break;
                default:
                    dgViewDetails.Columns.Add(columnValue);
                    
                    break;
            }


            foreach (DataNodeBase c in childs)
            {
                DataValueExtBase a = c.Value;
                if (a == null)
                {
                    continue;
                }

                // The device filters apply only to Program values, and only while ShowAll is off.
                if (!ShowAll)
                {

                    if(a.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Program)
                    {
                        if (!string.IsNullOrWhiteSpace(DeviceName))
                        {
                            if (DeviceName != a.Name)
                            {
                                continue;
                            }
                        }

                        if (DeviceNames != null && DeviceNames.Length > 0)
                        {
                            if (!DeviceNames.Contains(a.Name))
                            {
                                continue;
                            }
                        }
                        
                    }
                }

                // Links the value back to its node; double-click, edit, remove and select all read
                // the node from this Tag.
                a.Tag = c;

                // Numbers come from the static counter, so kept rows are numbered 0, 1, 2 in child
                // order; filtered-out rows take no number, and the numbers keep the original order
                // after sorting.
                dataToShow.Add(new ItemToShow
                {
                    Number = itemsCount++,
                    data = a
                });
            }

            // Patient lists are sorted by Name, every other level by DateTime, always ascending.
            switch (actualDataType)
            {
                case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient:
                    
                    SortItemToShow("Name");
                    break;
                default:
                    
                    SortItemToShow("DateTime");
                    break;
            }

            // With exactly one row that row is selected automatically.
            if (dataToShow.Count == 1)
            {
                itemToShowSelected = dataToShow[0];
            }

            if (itemToShowSelected != null)
            {
                dgViewDetails.SelectedItem = itemToShowSelected;
                dgViewDetails.Focus();
            }

            // Walks up from the current node while a node has both a value and a parent, so the
            // top node is never part of the breadcrumb; for example, a Program D1 under patient P1
            // with hidden levels reads "[Pacient] P1 -> [Program] D1".
            if (actualNode.Value != null)
            {
                cesta.Clear();
                // Values are inserted at the front while walking up, so ancestors end up before
                // the current node's value.
                cesta.Insert(0, actualNode.Value);
                StringBuilder path = new StringBuilder();
                DataNodeBase nd = actualNode;
                String typPath = string.Empty;
                while (nd.Value != null && nd.Parent != null)
                {
            
                    if (nd.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Patient)
                    {
                        typPath = "Pacient";
                    }

                    if (nd.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Visit)
                    {
                        typPath = "Návštěva";
                    }
                    
                    if (nd.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Measure)
                    {
                        typPath = "Měření";
                    }
                   
                    if (nd.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Program)
                    {
                        typPath = "Program";
                    }

                    if (nd.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Set)
                    {
                        typPath = "Set";
                    }
                    
                    if (nd.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.List)
                    {
                        typPath = "List";
                    }

                    if (nd.Value != null)
                    {
                        cesta.Insert(0, nd.Value);
                    }

                    // Hidden Visit and Measure levels are still added to cesta but contribute no
                    // breadcrumb text.
                    bool can = true;
                    if (HideVisitAndMeasureLevels)
                    {
                        if(nd.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Visit)
                        {
                            can = false;
                        }
                        if(nd.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Measure)
                        {
                            can = false;
                        }
                    }

                    if (can)
                    {
                        // The three front insertions run in reverse order, producing the prefix "
                        // -> [type] name"; a blank name is shown as "...".
                        path.Insert(0, (!string.IsNullOrWhiteSpace(nd.Value.Name))?(nd.Value.Name):("...")).Insert(0, "[" + typPath + "] ").Insert(0, " -> ");
                    }

                    nd = nd.Parent;
                }
                // Drops the four-character " -> " in front of the outermost entry; an empty path
                // is left untouched.
                if (path.Length > 4)
                {
                    path.Remove(0, 4);
                }
                tbStoragePath.Text = path.ToString();
            }

            // Select starts disabled; with the default DeviceOne flag it is enabled only on
            // program lists, and on levels other than patients or programs only when SelectLevel
            // is exactly All.
            bSelect.IsEnabled = false;
            if (childs != null && childs.Length > 0)
            {
                switch (actualDataType)
                {
                    case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient:
                        bSelect.IsEnabled = ((SelectLevel & Constants.EnumSelectLevelType.PatientOne) != 0) || ((SelectLevel & Constants.EnumSelectLevelType.PatientMany) != 0);
                        
                        break;
                    case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoProgram:
                        bSelect.IsEnabled = ((SelectLevel & Constants.EnumSelectLevelType.DeviceOne) != 0) || ((SelectLevel & Constants.EnumSelectLevelType.DeviceMany) != 0);
                        
                        break;
                    default:
                        bSelect.IsEnabled = (SelectLevel == Constants.EnumSelectLevelType.All);
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces any existing sort on the grid's default collection view with a single ascending
        /// key, refreshes the view and re-selects the remembered row.
        /// </summary>
        private void SortItemToShow(string itemName)
        {
            System.ComponentModel.ICollectionView dataView = CollectionViewSource.GetDefaultView(dgViewDetails.ItemsSource);
            dataView.SortDescriptions.Clear();
            dataView.SortDescriptions.Add(new System.ComponentModel.SortDescription(itemName, System.ComponentModel.ListSortDirection.Ascending));
            dataView.Refresh();
            SelectItemToShow();
        }       
        
        /// <summary>
        /// Selects, focuses and scrolls to the remembered row if there is one; otherwise nothing
        /// changes.
        /// </summary>
        private void SelectItemToShow()
        {
            if (itemToShowSelected != null)
            {
                dgViewDetails.SelectedItem = itemToShowSelected;
                dgViewDetails.Focus();
                dgViewDetails.ScrollIntoView(itemToShowSelected);
            }
        }

        /// <summary>
        /// Handles both a real double-click and the Go button, which passes null arguments; the
        /// Shift test reads the keyboard directly, so Shift works for the button as well.
        /// </summary>
        private void dgViewDetailsMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            itemsCount = 0;
            // Any armed create, edit or remove action is cancelled before the view changes.
            EnableDisableAction(null, null);
            // With Shift held, an info item's groups are shown as one flat list of its items
            // grouped by group.
            if((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                if (dgViewDetails.SelectedItem == null) return;

                ItemToShow itemToShow = dgViewDetails.SelectedItem as ItemToShow;
                if (itemToShow == null)
                {
                    return;
                }

                DataValueInfoHighBase dataInfo = itemToShow.data as DataValueInfoHighBase;
                if (dataInfo == null)
                {
                    return;
                }

                CreateNewColumns(new DataGridColumn[] { columnType, columnNameValue, columnValue });

                List <DataValueExtBase> list = new List<DataValueExtBase>();
                foreach (InfoGroup infoGroup in dataInfo.InfoGroups.GetAll())
                {
                    foreach (DataValueExtBase item in infoGroup.ItemsAllBase)
                    {
                        // Each item's Tag is overwritten with a group label such as "GroupName:
                        // Basic (Items = 4)", which the PropertyGroupDescription below uses as the
                        // group key.
                        item.Tag = "GroupName: " + infoGroup.Name + " (Items = " + infoGroup.Items.Count + ")";
                        list.Add(item);
                    }
                }
                ListCollectionView y = new ListCollectionView(list);
                y.GroupDescriptions.Add(new PropertyGroupDescription("Tag"));
                dgViewDetails.ItemsSource = null;
                // The grid now shows the grouped view instead of dataToShow, so the normal list
                // returns only when ShowNode runs again, for example through Back.
                dgViewDetails.ItemsSource = y;
            }
            else
            {
                if (dgViewDetails.SelectedItem == null) return;

                ItemToShow itemToShow = dgViewDetails.SelectedItem as ItemToShow;
                if (itemToShow == null)
                {
                    return;
                }

                DataValueInfoHighBase dataInfo = itemToShow.data as DataValueInfoHighBase;
                if (dataInfo != null)
                {

                    // Info values carry their node in Tag, set by ShowNode or bCreateClick;
                    // without a node nothing happens.
                    DataNodeBase nextData = dataInfo.Tag as DataNodeBase;
                    if (nextData == null)
                    {
                        return;
                    }

                    if (nextData.Type == MinLevel)
                    {
                        return;
                    }

                    if (HideVisitAndMeasureLevels)
                    {
                        if (nextData.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Patient)
                        {
                            // Follows the first child at each step until it reaches a Measure
                            // value or a node without children; for example Patient, then its
                            // first Visit, then that Visit's first Measure, whose children are
                            // then listed.
                            while (nextData.Value.DataType != UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Measure)
                            {
                                DataNodeBase[] nextChilds = nextData.GetChildren();
                                if (nextChilds.Length == 0)
                                {
                                    break;
                                }
                                nextData = nextChilds[0];
                            }
                        }
                       
                    }

                    ShowNode(nextData);
                }
                else
                {
                    DataValueExtBase infoItem = itemToShow.data;
                    if (infoItem == null)
                    {
                        return;
                    }

                    // Plain values go to the library viewer first; if it reports that it handled
                    // the value, the grid is left as it is.
                    if (UniversalDataV3.Viewers.ViewerDataBase.View(infoItem, false))
                    {
                        return;
                    }


                    switch (infoItem.DataType)
                    {

                        // List values are shown one string per row in Items; an element that fails
                        // conversion gets an error placeholder row instead.
                        case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.ItemList:
                            dgViewDetails.ItemsSource = null;
                            string toList = null;
                            for (int j = 0; j < ((DataValueListBase)infoItem).ValueCount; j++)
                            {
                                if (((DataValueListBase)infoItem).ValueToString(j, out toList, DataConvert.EnumStringFormat.Actual))
                                    dgViewDetails.Items.Add(toList);
                                else
                                    dgViewDetails.Items.Add("!!! Chybna hodnota !!!");
                            }
                            break;
                        // Set values add their item objects directly as rows; an index that fails
                        // ValueToBase is silently skipped.
                        case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.ItemSetString:
                        case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.ItemSetDouble:
                        case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.ItemSetInt64:
                            dgViewDetails.ItemsSource = null;
                            DataValueItemsAnyValueBase valueSet = (DataValueItemsAnyValueBase)infoItem;
                            ItemAnyValueBase itemValueSet = null;
                            for (int j = 0; j < valueSet.ValueCount; j++)
                            {
                                if (valueSet.ValueToBase(j, out itemValueSet))
                                    dgViewDetails.Items.Add(itemValueSet);
                            }
                            break;
                        case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.ItemSetString_Values:
                            dgViewDetails.ItemsSource = null;
                            DataValueItemsAnyValueBase valueSetValues = (DataValueItemsAnyValueBase)infoItem;
                            ItemAnyValueBase itemValueSetValues = null;
                            for (int j = 0; j < valueSetValues.ValueCount; j++)
                            {
                                if (valueSetValues.ValueToBase(j, out itemValueSetValues))
                                    dgViewDetails.Items.Add(itemValueSetValues);
                            }
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Static, so one counter is shared by every instance of this window; it is reset before
        /// each rebuild and numbers rows as they are added.
        /// </summary>
        static int itemsCount = 0;

        /// <summary>
        /// Replaces all grid columns with the given ones in the given order and restarts row
        /// numbering.
        /// </summary>
        private void CreateNewColumns(params DataGridColumn[] colums)
        {
            itemsCount = 0;
            dgViewDetails.Columns.Clear();
            foreach (DataGridColumn d in colums)
            {
                dgViewDetails.Columns.Add(d);
            }

        }

        /// <summary>
        /// Arms at most one of Create, Edit and Remove: the sender's checkbox name picks which one,
        /// so ticking one box unchecks the other two and disables their buttons; a null sender
        /// disarms all three.
        /// </summary>
        private void EnableDisableAction(object sender, RoutedEventArgs e)
        {
            String s = null;
            bool c = false;
            
            if (sender != null)
            {
                s = ((CheckBox)sender).Name;
                c = ((CheckBox)sender).IsChecked.Value;
            }
            // Create is allowed only on a patient list or a level without typed children, Edit
            // only on a patient list, and Remove on any level.
            cbCreateEnable.IsEnabled = actualDataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient || actualDataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.NoUserData;
            // For example, ticking cbCreateEnable on a patient list gives s "cbCreateEnable" and c
            // true, so that box stays checked and bCreate is enabled.
            cbCreateEnable.IsChecked = bCreate.IsEnabled = (s == "cbCreateEnable" && c && (actualDataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient || actualDataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.NoUserData));
            cbEditEnable.IsEnabled = actualDataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient;
            cbEditEnable.IsChecked = bEdit.IsEnabled = (s == "cbEditEnable" && c && actualDataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient);

            cbRemoveEnable.IsChecked = bRemove.IsEnabled = (s == "cbRemoveEnable" && c);
        }

        /// <summary>
        /// Moves one level up and re-shows it; from a Measure with hidden levels it climbs all the
        /// way to the node without a parent, because the Visit and Measure above it are not meant
        /// to be shown; at the top node it re-shows the same node.
        /// </summary>
        private void bBackClick(object sender, RoutedEventArgs e)
        {
            if (actualNode == null) return;

            if (HideVisitAndMeasureLevels && actualNode.Value.DataType == UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Measure)
            {
                while (actualNode.Parent != null)
                {
                    actualNode = actualNode.Parent;
                }
            }
            else
            {
                if (actualNode.Parent != null)
                {
                    actualNode = actualNode.Parent;
                }
            }
            ShowNode(actualNode);
        }

        /// <summary>
        /// Go requires exactly one selected row and then behaves like a double-click, including the
        /// Shift test.
        /// </summary>
        private void bGoClick(object sender, RoutedEventArgs e)
        {
            if (dgViewDetails.SelectedItems.Count != 1)
            {
                MessageBox.Show("Před touto akci je potřeba označit nějakou položku!", "Chyba vyberu");
            }
            else dgViewDetailsMouseDoubleClick(null, null);
        }

        /// <summary>
        /// The action depends on the type of the current node's own value, not on the type of its
        /// children: at Root a patient is added, under a patient a Visit, under a visit a Measure.
        /// </summary>
        private void bCreateClick(object sender, RoutedEventArgs e)
        {
			UniversalDataV3.Constants.ConstantTypes.EnumDataValueType t = actualNode.Value.DataType;

			switch (t)
            {
                case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.Root:
                    DataValueInfoPatient patientData = new DataValueInfoPatient("Patient");
                    patientData.DateTime = DateTime.Now;
                    // A new patient gets a Basic group with empty first name, last name,
                    // identifier and note strings, and a Doctor group listing the current user.
                    InfoGroup infoGBasic = patientData.InfoGroups.Add(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.Basic);
                    infoGBasic.Items.Add<DataValuePrimitiveString>(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.BasicItems.NameFirst);
                    infoGBasic.Items.Add<DataValuePrimitiveString>(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.BasicItems.NameLast);
                    infoGBasic.Items.Add<DataValuePrimitiveString>(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.BasicItems.Ident);
                    infoGBasic.Items.Add<DataValuePrimitiveString>(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.BasicItems.Note);

                    InfoGroup infoGDoctor = patientData.InfoGroups.Add(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.Doctor);
                    infoGDoctor.Items.Add(new DataValueListString(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.DoctorItems.Names, new string[] { DoctorActual }));

                    DataNodeBase newPatient = actualNode.AddChild(patientData,(ushort)0);

                    if (HideVisitAndMeasureLevels)
                    {
                        DataNodeBase newVisit = newPatient.AddChild(new DataValueInfoVisit("Visit"), 0);
                        DataNodeBase newMeasure = newVisit.AddChild(new DataValueInfoMeasure("Measure"), 0);
                    }

                    // Same Tag link that ShowNode sets, so edit, remove and select can reach the
                    // new node from its row.
                    patientData.Tag = newPatient;
                    itemToShowSelected = new ItemToShow() { data = patientData };

                    // The new row is put first and remembered so it is re-selected after the view
                    // is sorted or rebuilt.
                    dataToShow.Insert(0, itemToShowSelected);//添加行
                    if (dataToShow.Count == 1)
                    {
                        // A single row means the level had no typed children before, so the whole
                        // root view is rebuilt to get the patient columns; otherwise resorting by
                        // Name is enough.
                        ShowNode(DataNodeRoot);
                    }
                    else
                    {
                        SortItemToShow("Name");
                    }
                    break;
                case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoPatient:

                    // Adding a Visit or Measure changes only the tree; the grid is not refreshed
                    // here.
                    DataNodeBase newVisitNode = actualNode.AddChild(new DataValueInfoVisit("Visit"), 0);
                   
                    break;
                case UniversalDataV3.Constants.ConstantTypes.EnumDataValueType.InfoVisit:
                    
                    DataNodeBase newMeasureNode = actualNode.AddChild(new DataValueInfoMeasure("Measure"), 0);
                    
                    break;

            }
            cbCreateEnable.IsChecked = false;
            
        }

        /// <summary>
        /// Opens the item editor for exactly one selected info row, then recomputes the display
        /// name from the edited groups, saves the node and resorts the list by Name.
        /// </summary>
        private void bEditClick(object sender, RoutedEventArgs e)
        {
            if (dgViewDetails.SelectedItems.Count != 1)
            {
                MessageBox.Show("Zobrazit podrobnosti / editovat lze pouze jednu polozku", "Chyba vyberu");
                return;
            }

            itemToShowSelected = (ItemToShow)dgViewDetails.SelectedItem;
            if (itemToShowSelected == null)
            {
                return;
            }

            DataValueExtBase dataValue = itemToShowSelected.data;
            // The row's value holds its node in Tag, set by ShowNode or bCreateClick.
            DataNodeBase dataNode = (DataNodeBase)dataValue.Tag;

            if (!dataNode.Value.IsInfoItem)
            {
                MessageBox.Show("Zobrazit podrobnosti / editovat lze pouze polozku obsahujici informace", "Chyba vyberu");
                return;
            }

            DataValueInfoHighBase dataInfo = (DataValueInfoHighBase)dataNode.Value;
            DlgItemsForm a = new DlgItemsForm();
            // The editor is a Windows Forms dialog shown modally, centred on its parent, and edits
            // the node's InfoGroups.
            a.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            a.Name = dataInfo.Name;
            a.Infos = dataInfo.InfoGroups;
           
            a.ShowDialog();
            switch (dataNode.Type)
            {
                case DataNodeBase.EnumType.Patient:
                    InfoGroup x = dataInfo.InfoGroups.Get(UniversalDataV3.Constants.ConstantItems.Patient.InfoGroups.Basic);
                    // A patient's name becomes first name, a space and last name, read from the
                    // Basic group; for example, A and B give "A B".
                    dataInfo.Name = UniversalDataV3.Opravy.GetNameFirst(x) + " " + UniversalDataV3.Opravy.GetNameLast(x);
                    break;
                case DataNodeBase.EnumType.Visit:

                    InfoGroup y = dataInfo.InfoGroups.Get(UniversalDataV3.Constants.ConstantItems.Visit.InfoGroups.Basic);
                    // Visit and Measure names are copied from the Name string item of their own
                    // Basic group.
                    dataInfo.Name = ((DataValuePrimitiveBase<string>)y.Items.Get<DataValuePrimitiveString>(UniversalDataV3.Constants.ConstantItems.Visit.InfoGroups.BasicItems.Name)).Value;
                    break;
                case DataNodeBase.EnumType.Measure:

                    InfoGroup z = dataInfo.InfoGroups.Get(UniversalDataV3.Constants.ConstantItems.Measure.InfoGroups.Basic);
                    dataInfo.Name = ((DataValuePrimitiveBase<string>)z.Items.Get<DataValuePrimitiveString>(UniversalDataV3.Constants.ConstantItems.Measure.InfoGroups.BasicItems.Name)).Value;
                    break;
            }
            dataNode.Update();
            if (itemToShowSelected != null)
            {
                // Tells the row that its data changed so the grid shows the new name before the
                // resort.
                itemToShowSelected.OnPropertyChanged();
            }
            SortItemToShow("Name");

            cbEditEnable.IsChecked = false;
            
        }

        /// <summary>
        /// Deletes exactly one selected row after a Yes confirmation, removing the row from the
        /// grid first and then its node, found through Tag, from the current node's children.
        /// </summary>
        private void bRemoveClick(object sender, RoutedEventArgs e)
        { 
            if (dgViewDetails.SelectedItems.Count != 1)
            {
                MessageBox.Show("Není označena / vybrána žádná položka!", "!!! Chyba vyberu !!!");
                return;
            }

            if (MessageBox.Show("Opravdu chcete vymazat oznacene zaznamy", "Vymazani zaznamu", MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                return;

            ItemToShow itemToShow = (ItemToShow)dgViewDetails.SelectedItem;
            dataToShow.Remove(itemToShow);

            DataValueExtBase valueExtSelected = itemToShow.data;

            actualNode.RemoveChild((DataNodeBase)valueExtSelected.Tag);

            cbRemoveEnable.IsChecked = false;
            
        }

        /// <summary>
        /// Returns every selected list row with its node and ancestor path, then closes the dialog
        /// with a true result.
        /// </summary>
        private void bSelectClick(object sender, RoutedEventArgs e)
        {
            if (dgViewDetails.SelectedItems.Count == 0)
            {
                MessageBox.Show("Pred stiskem OK musi byt vybrana nejaka polozka!", "Chyba vyberu");
                return;
            }

            List<StorageDataValueInfo> lst = new List<StorageDataValueInfo>();
            foreach(object selectedItem in dgViewDetails.SelectedItems)
            {
                // Rows from leaf views are not list rows and are skipped.
                ItemToShow itemToShow = selectedItem as ItemToShow;
                if (itemToShow == null)
                {
                    continue;
                }
                DataValueExtBase valueExtSelected = itemToShow.data;

                DataNodeBase nd = (DataNodeBase)valueExtSelected.Tag;

                StorageDataValueInfo sdvi = new StorageDataValueInfo(nd.Value, nd);


                // Walks up to the top, adding each ancestor in order from the nearest parent
                // upwards; a failing step is swallowed, but up has already moved, so the walk
                // still ends.
                DataNodeBase up = nd;
                while (up.Parent != null)
                {
                    try
                    {
                        up = up.Parent;
                        sdvi.AddPath(new StorageDataValue(up.Value, up));
                    }
                    catch
                    {
                    }
                }

                // Drops the last entry, which is the top node when every step succeeded; for
                // example, Program under Measure, Visit, Patient and Root keeps Measure, Visit and
                // Patient.
                if (sdvi.path.Count > 0)
                {
                    sdvi.path.RemoveAt(sdvi.path.Count - 1);
                }
                lst.Add(sdvi);
            }
            DataNodeSelected = lst.ToArray();
            this.DialogResult = true;
        }

        /// <summary>
        /// Toggles the device filter and reloads the current level so that rows hidden by it appear
        /// or disappear.
        /// </summary>
        private void ShowAllOnCheckChange(object sender, RoutedEventArgs e)
        {
            ShowAll = cbShowAll.IsChecked.Value;
            ShowNode(actualNode);
        }

        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #endregion


    }
}
