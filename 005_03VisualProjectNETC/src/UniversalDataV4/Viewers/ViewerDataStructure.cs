/*
 * Shows data values as a WPF tree in a modal dialog. Show builds a fresh dialog and TreeView and
 * fills them through ValuesToTree, which recurses into info items' groups and child items.
 * ValueToTree makes one node per value with its comments, and ValueToTreeSpecial adds a Values
 * node for list and item types. The dialog, tree and counter are static fields shared by all calls
 * and reset by each Show. Double-clicking a node that carries a Tag passes that tag to
 * ViewerDataBase.View.
 */
using UniversalDataV4.Constants;
using UniversalDataV4.Convert;
using UniversalDataV4.InfGroups;
using EvtaDor.DialogsSimple;

namespace UniversalDataV4.Viewers
{
    public static class ViewerDataStructure
    {

        private static EvtaDor.DialogsSimple.DlgSimpleGrid dlgSimpleGrid;
        private static System.Windows.Controls.TreeView treeView;
        /// <summary>
        /// Counts the values and comment lines added, for the window title.
        /// </summary>
        private static int itemsCount;

        /// <summary>
        /// ShowDialog blocks until the window closes, and only then is the handler removed.
        /// Example: two values, one with three comments, give the title "header / Items [5]"; a
        /// blank header becomes "---".
        /// </summary>
        public static void Show(string headerText, params UniversalDataV4.Values.DataValueExtBase[] values)
        {
            dlgSimpleGrid = new DlgSimpleGrid();
            treeView = new System.Windows.Controls.TreeView { HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, VerticalAlignment = System.Windows.VerticalAlignment.Stretch };
            dlgSimpleGrid.GridMain.Children.Add(treeView);
            treeView.MouseDoubleClick += OnDoubleClick;

            itemsCount = 0;
            ValuesToTree(null, values);

            dlgSimpleGrid.Title = (!string.IsNullOrWhiteSpace(headerText) ? headerText : "---") + " / Items [" + itemsCount + "]";

            dlgSimpleGrid.ShowDialog();
            treeView.MouseDoubleClick -= OnDoubleClick;
        }

        /// <summary>
        /// A null parent adds the node at the tree's root. Info items are cast to
        /// DataValueInfoHighBase and DataValueHighBase, so any value with the Inf bit must be of
        /// those types.
        /// </summary>
        private static void ValuesToTree(System.Windows.Controls.TreeViewItem treeNodeBase, params UniversalDataV4.Values.DataValueExtBase[] values)
        {
            foreach (var value in values)
            {
                ++itemsCount;
                var tna = ValueToTree(value, value);

                if (treeNodeBase == null) treeView.Items.Add(tna);
                else treeNodeBase.Items.Add(tna);

                if (value.IsInfoItem)
                {
                    var vi = (UniversalDataV4.ValuesInfos.DataValueInfoHighBase)value;

                    // Each group gets a node tagged with the group, and that group's items are
                    // added beneath it by recursion.
                    if (vi.IsInfoGroups)
                    {
                        var tngs = new System.Windows.Controls.TreeViewItem { Header = "InfoGroups" };
                        tna.Items.Add(tngs);

                        foreach (var ig in vi.InfoGroups.GetAll())
                        {
                            var tng = new System.Windows.Controls.TreeViewItem { Header = ig.ToString(), Tag = ig };
                            tngs.Items.Add(tng);
                            ValuesToTree(tng, ig.Items.AllBase);
                        }
                    }

                    // The info item's own children go directly under its node, after the
                    // InfoGroups node.
                    ValuesToTree(tna, ((UniversalDataV4.ValuesInfos.DataValueHighBase)value).ItemsAllBase);
                }
            }
        }

        /// <summary>
        /// The tag becomes what a double-click opens; Show passes the value itself.
        /// </summary>
        public static System.Windows.Controls.TreeViewItem ValueToTree(UniversalDataV4.Values.DataValueExtBase value, object tag)
        {
            var tna = new System.Windows.Controls.TreeViewItem { Header = value.ToString(), Tag = tag };

            if (value.IsComments)
            {
                var tnc = new System.Windows.Controls.TreeViewItem { Header = "Comments" };
                tna.Items.Add(tnc);

                foreach (var itemComment in value.Comments.Comments)
                {
                    // Each comment line adds to the title count, the same as a value does.
                    ++itemsCount;
                    tnc.Items.Add(itemComment.ToString());
                }
            }

            ValueToTreeSpecial(tna, value);
            return tna;
        }

        /// <summary>
        /// Chosen by the DataTypeMask part of the flags; any other data type gets no Values node.
        /// </summary>
        private static void ValueToTreeSpecial(System.Windows.Controls.TreeViewItem treeNodeBase, UniversalDataV4.Values.DataValueExtBase value)
        {
            var vt = value.DataValueType & ConstantTypes.EnumDataValueType.DataTypeMask;

            switch (vt)
            {
                default: return;

                case ConstantTypes.EnumDataValueType.Lst:
                    {
                        var tna = new System.Windows.Controls.TreeViewItem { Header = "Values" };

                        var valueList = (UniversalDataV4.Values.DataValueListBase)value;
                        var count = valueList.ValueCount;

                        for (var i = 0; i < count; ++i)
                        {
                            // The value type is read from the list, not from the element, so it is
                            // the same on every pass.
                            vt = valueList.DataValueType & ConstantTypes.EnumDataValueType.ValueTypeMask;

                            switch (vt)
                            {
                                // Single and Prc lists are read as DataValueListSingle and
                                // formatted with en-US numbers, giving 1.5 rather than a comma
                                // decimal.
                                case ConstantTypes.EnumDataValueType.Sgl:
                                case ConstantTypes.EnumDataValueType.Prc:
                                    tna.Items.Add(((UniversalDataV4.Values.DataValueListSingle)valueList).Values[i].ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US").NumberFormat));
                                    continue;

                                case ConstantTypes.EnumDataValueType.Dbl:
                                    tna.Items.Add(((UniversalDataV4.Values.DataValueListDouble)valueList).Values[i].ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US").NumberFormat));
                                    continue;
                            }

                            // Other element types go through ValueToString with the Info format,
                            // and the string is added whatever the return value.
                            var valueStr = string.Empty;
                            valueList.ValueToString(i, out valueStr, DataConvert.EnumStringFormat.Info);
                            tna.Items.Add(valueStr);
                        }

                        treeNodeBase.Items.Add(tna);
                    }
                    return;

                case ConstantTypes.EnumDataValueType.ItmsTmsPrm:
                case ConstantTypes.EnumDataValueType.ItmsTmsPnt2D:
                case ConstantTypes.EnumDataValueType.ItmsTmsPnt3D:
                    {
                        var tna = new System.Windows.Controls.TreeViewItem { Header = "Values" };

                        // Time-span items show Full output; the number items below show only their
                        // values.
                        foreach (var item in ((UniversalDataV4.ValuesItems.DataValueItemsTimeSpanValueBase)value).ValuesBase)
                        {
                            tna.Items.Add(item.ToString(UniversalDataV4.Convert.DataConvert.EnumOutType.Full, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Info));
                        }

                        treeNodeBase.Items.Add(tna);
                    }
                    return;

                case ConstantTypes.EnumDataValueType.ItmsNumPrm:
                case ConstantTypes.EnumDataValueType.ItmsNumPnt3D:
                    {
                        var tna = new System.Windows.Controls.TreeViewItem { Header = "Values" };

                        foreach (var item in ((UniversalDataV4.ValuesItems.DataValueItemsNumberValueBase)value).ValuesBase)
                        {
                            tna.Items.Add(item.ToString(UniversalDataV4.Convert.DataConvert.EnumOutType.Values, UniversalDataV4.Convert.DataConvert.EnumStringFormat.Info));
                        }

                        treeNodeBase.Items.Add(tna);
                    }
                    return;
            }
        }

        /// <summary>
        /// Only TreeViewItem nodes with a Tag respond; comment and value lines were added as plain
        /// strings, so the cast yields null and they are ignored.
        /// </summary>
        private static void OnDoubleClick(object sender, System.EventArgs e)
        {
            var item = ((System.Windows.Controls.TreeView)sender).SelectedItem as System.Windows.Controls.TreeViewItem;
            if (item == null || item.Tag == null) return;
            ViewerDataBase.View(item.Tag, false);
        }
    }
}
