/*
 * Shows a node hierarchy as a lazily loaded WPF tree in a modal dialog. ShowStructure builds the
 * first levels from the children of DataNodeRoot, and each data item is tagged with a
 * TreeViewMyItem that links it to its node. Expanding an item rebuilds its info-item children one
 * level deeper, and the item count in the title is adjusted. Double-clicking an item opens a
 * viewer on its value.
 */
namespace UniversalStorageV4.Viewer
{
    using EvtaDor.DialogsSimple;
    using UniversalDataV4.Node;
    using UniversalDataV4.Values;
    using UniversalDataV4.ValuesInfos;
    using UniversalDataV4.Viewers;
    using UniversalDataV4.InfGroups;
    using System.Windows;
    using System.Windows.Controls;

    public class ViewerTree
    {
        public string Text { get; set; }

        private DlgSimpleGrid dlgSimpleGrid;
        private TreeView treeView;
        /// <summary>
        /// Counts the items whose children NodeToTree has loaded; ShowStructure resets it and the
        /// dialog title shows it.
        /// </summary>
        private int itemsCount;

        public DataNodeBase DataNodeRoot { get; set; }

        public void ShowStructure()
        {
            dlgSimpleGrid = new DlgSimpleGrid();
            treeView = new TreeView() { HorizontalAlignment = HorizontalAlignment.Stretch, VerticalAlignment = VerticalAlignment.Stretch };
            dlgSimpleGrid.GridMain.Children.Add(treeView);

            treeView.MouseDoubleClick += OnDoubleClick;
            // Expanded is a bubbling routed event, so this one handler on the tree sees expansions
            // at every depth.
            treeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(this.ExtOnBeforeExpand));

            itemsCount = 0;

            foreach (DataNodeBase node in DataNodeRoot.GetChildren())
            {
                // The default depth 2 also creates each node's children, so each top-level node
                // gets an expander before its children are ever opened.
                NodeToTree(null, node);
            }

            dlgSimpleGrid.Title = $"{(string.IsNullOrEmpty(Text) ? "" : Text)} Items [{itemsCount}]";
            dlgSimpleGrid.ShowDialog();

            treeView.MouseDoubleClick -= OnDoubleClick;
            treeView.RemoveHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(this.ExtOnBeforeExpand));
        }

        /// <summary>
        /// Adds dataNodeMain under treeNodeBase, or at the tree root when treeNodeBase is null, and
        /// loads its children with depth zanoreni - 1. A null dataNodeMain means treeNodeBase
        /// itself is refilled. Example: at depth 2 the item and its children are created, and the
        /// children stop at the depth check, so the grandchildren wait until an expansion.
        /// </summary>
        private void NodeToTree(TreeViewItem treeNodeBase, DataNodeBase dataNodeMain, int zanoreni = 2)
        {
            TreeViewItem tvi = null;
            if (dataNodeMain != null)
            {
                tvi = ViewerDataStructure.ValueToTree(dataNodeMain.Value, new TreeViewMyItem() { dataNodeBase = dataNodeMain, expanded = false });
                string info = dataNodeMain.Info;
                if (!string.IsNullOrWhiteSpace(info))
                {
                    tvi.Header += $" [{info}]";
                }

                if (treeNodeBase == null)
                {
                    treeView.Items.Add(tvi);
                }
                else
                {
                    treeNodeBase.Items.Add(tvi);
                }
            }
            else
            {
                // This refill path is used by ExtOnBeforeExpand.
                tvi = treeNodeBase;
            }

            if (zanoreni <= 1)
            {
                return;
            }

            // The cast needs the item's Tag to be a TreeViewMyItem, which ExtOnBeforeExpand checks
            // before it calls in.
            TreeViewMyItem treeViewMyItem = (TreeViewMyItem)tvi.Tag;
            if (treeViewMyItem.expanded)
            {
                return;
            }

            // Items that stop at depth 1 are not counted until they are refilled.
            itemsCount++;
         
            // Only info items get info groups and child nodes; any other value stays a leaf,
            // although it was counted above.
            if (treeViewMyItem.dataNodeBase.Value.IsInfoItem)
            {
                var item = (DataValueInfoHighBase)treeViewMyItem.dataNodeBase.Value;
                if (item.IsInfoGroups)
                {
                    var tviIG = new TreeViewItem() { Header = $"InfoGroups" };
                    tvi.Items.Add(tviIG);
                    //infogroups
                    foreach (var infogroup in item.InfoGroups.GetAll())
                    {
                        var tviIGItem = new TreeViewItem() { Header = infogroup.ToString(), Tag = infogroup };
                        tviIG.Items.Add(tviIGItem);
                        //infogroup items
                        foreach (var infogroupitem in infogroup.ItemsAllBase)
                        {
                            tviIGItem.Items.Add(ViewerDataStructure.ValueToTree(infogroupitem, infogroupitem));
                        }
                    }
                }

                foreach (DataNodeBase dataNode in treeViewMyItem.dataNodeBase.GetChildren())
                {
                    // A child that throws gets a marker item added under the parent, so its
                    // siblings are still added.
                    try
                    {
                        NodeToTree(tvi, dataNode, zanoreni - 1);
                    }
                    catch (System.Exception)
                    {
                        tvi.Items.Add(new TreeViewItem() { Header = $"!!! Chybny uzel !!!" });
                    }
                }
            }

            if (zanoreni == 3)
            {
                treeViewMyItem.expanded = true;
            }
        }

        /// <summary>
        /// Expand TVI
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtOnBeforeExpand(object sender, RoutedEventArgs e)
        {
            // We will test if this is the type of event we care about
            TreeViewItem tvi = e.OriginalSource as TreeViewItem;

            // Get node
            if (tvi.Tag == null || tvi.Tag.GetType() != typeof(TreeViewMyItem))
            {
                // The type check is exact, so info-group items and the InfoGroups header are
                // ignored.
                return;
            }

            if (((TreeViewMyItem)tvi.Tag).expanded)
            {
                return;
            }

            if (tvi.Items.Count == 0)
            {
                return;
            }


            // The children of the expanded item already exist; each info-item child is cleared and
            // refilled at depth 2, so its own children appear.
            foreach (TreeViewItem treeViewItem in tvi.Items)
            {
                if (treeViewItem != null
                        && treeViewItem.Tag != null
                        && treeViewItem.Tag.GetType() == typeof(TreeViewMyItem))
                {
                    if (((TreeViewMyItem)treeViewItem.Tag).dataNodeBase.Value.IsInfoItem)
                    {
                        // Example: a child holding 3 items lowers the count by 3, and NodeToTree
                        // then adds 1 for the child itself.
                        itemsCount -= treeViewItem.Items.Count;
                        treeViewItem.Items.Clear();
                        NodeToTree(treeViewItem, null, 2);
                    }
                }
            }
            dlgSimpleGrid.Title = $"{(string.IsNullOrEmpty(Text) ? "" : Text)} Items [{itemsCount}]";
        }

        private void OnDoubleClick(object sender, System.EventArgs e)
        {
            var tis = ((TreeView)sender).SelectedItem as TreeViewItem;
            if (tis == null || tis.Tag == null)
            {
                return;
            }
            // A data-node item shows its node's value, and an item tagged directly with a
            // DataValueExtBase shows that value.
            if (tis.Tag.GetType() == typeof(TreeViewMyItem))
            {
                ViewerDataBase.View(((TreeViewMyItem)tis.Tag).dataNodeBase.Value, false);
            }
            else if (tis.Tag is DataValueExtBase)
            {
                ViewerDataBase.View((DataValueExtBase)tis.Tag, false);
            }
        }

        /// <summary>
        /// Tag of each data-node item. It links the item to its node, and its expanded flag makes
        /// NodeToTree and ExtOnBeforeExpand skip reloading.
        /// </summary>
        public class TreeViewMyItem
        {
            public DataNodeBase dataNodeBase;
            public bool expanded;
        }

    }
}
