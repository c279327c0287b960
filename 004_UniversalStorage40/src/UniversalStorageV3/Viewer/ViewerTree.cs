/*
 * Shows a data node hierarchy as a WPF tree inside a modal grid dialog, building the tree lazily a
 * level ahead of what is visible. ShowStructure creates the dialog, attaches the double-click and
 * expand handlers, and passes each child of DataNodeRoot to NodeToTree. NodeToTree adds an item
 * and, for info items, one more level of children below it. Each item built from a node carries a
 * TreeViewMyItem tag that links it back to its node, and the expand handler uses that tag to
 * rebuild deeper levels on demand. itemsCount is shared by these methods and shown in the dialog
 * title.
 */
using System;

using System.Windows.Controls;

using System.Windows;
using System.Windows.Media;


using EvtaDor.DialogsSimple;

using UniversalDataV3.Node;
using UniversalDataV3.Values;
using UniversalDataV3.Viewers;
using UniversalDataV3.ValuesInfos;



namespace UniversalStorageV3.Viewer
{
	public class ViewerTree
	{

		#region Data


		/// <summary>
		/// Created anew by each ShowStructure call; the expand handler also writes its Title, so it
		/// must exist before any expansion happens.
		/// </summary>
		DlgSimpleGrid dlgSimpleGrid = null;

		public string Text { get; set; }


		TreeView treeView = null;
		/// <summary>
		/// Raised once for each node that NodeToTree fully processes, and lowered by the expand
		/// handler when it clears items.
		/// </summary>
		int itemsCount = 0;


		/// <summary>
		/// Must be set before ShowStructure is called, because its first step reads this node's
		/// children.
		/// </summary>
		public DataNodeBase DataNodeRoot { get; set; }

		#endregion




		#region Show Structure

		public void ShowStructure()
		{
			dlgSimpleGrid = new DlgSimpleGrid();

			treeView = new TreeView();
			treeView.HorizontalAlignment = HorizontalAlignment.Stretch;
			treeView.VerticalAlignment = VerticalAlignment.Stretch;
			dlgSimpleGrid.GridMain.Children.Add(treeView);


			treeView.MouseDoubleClick += OnDoubleClick;
			// Expansion is a routed event that bubbles up from any nested TreeViewItem, so this
			// one handler on the tree covers every item.
			treeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(ExtOnBeforeExpand));

			itemsCount = 0;
			DataNodeBase[] dataNodeBaseItems = DataNodeRoot.GetChildren();
			foreach(DataNodeBase dataNodeBaseItem in dataNodeBaseItems)
				NodeToTree(null, dataNodeBaseItem);

			// For example, Text "Db" with a count of 3 gives "Db Items [3]", and null Text gives "
			// Items [3]".
			dlgSimpleGrid.Title = (!string.IsNullOrEmpty(Text) ? Text : "") + " Items [" + this.itemsCount + "]";

			dlgSimpleGrid.ShowDialog();

			// ShowDialog blocks until the dialog closes, so the handlers are detached only after
			// the user has finished.
			treeView.MouseDoubleClick -= OnDoubleClick;
			treeView.RemoveHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(ExtOnBeforeExpand));
		}



		/// <summary>
		/// Adds dataNodeMain under treeNodeBase, or at the tree root when treeNodeBase is null;
		/// when dataNodeMain is null it reuses treeNodeBase itself. zanoreni counts the levels
		/// still to build: at 1 only the item is added, and at 2 its children are also added at
		/// level 1.
		/// </summary>
		void NodeToTree(TreeViewItem treeNodeBase, DataNodeBase dataNodeMain, int zanoreni = 2)
		{
			TreeViewItem treeNode1 = null;


			if(dataNodeMain != null)
			{
				DataValueExtBase dataValue = dataNodeMain.Value;

				TreeViewMyItem tagNode = new TreeViewMyItem() { dataNodeBase = dataNodeMain, expanded = false };
				treeNode1 = ViewerDataStructure.ValueToTree(dataValue, tagNode);


				string info = dataNodeMain.Info;
				if(!string.IsNullOrWhiteSpace(info))
					treeNode1.Header += $" [{info}]";


				if(treeNodeBase == null)
					treeView.Items.Add(treeNode1);
				else
					treeNodeBase.Items.Add(treeNode1);
			}
			else
				treeNode1 = treeNodeBase;


			if(zanoreni <= 1)
				return;


			// The cast expects an item built here with a TreeViewMyItem tag; an item with any
			// other tag would throw.
			TreeViewMyItem tagNode1 = (TreeViewMyItem)treeNode1.Tag;
			if(tagNode1.expanded)
				return;


			this.itemsCount++;


			// Only info items get child items here; other values stay leaves.
			if(tagNode1.dataNodeBase.Value.IsInfoItem)
			{
				DataValueInfoHighBase infoItem = (DataValueInfoHighBase)tagNode1.dataNodeBase.Value;


				if(infoItem.IsInfoGroups)
				{
					TreeViewItem treeNodeIGS = new TreeViewItem() { Header = "InfoGroups" };
					treeNode1.Items.Add(treeNodeIGS);

					foreach(var igData in infoItem.InfoGroups.GetAll())
					{
						TreeViewItem treeNodeIG = new TreeViewItem() { Header = igData.ToString(), Tag = igData };
						treeNodeIGS.Items.Add(treeNodeIG);

						foreach(DataValueExtBase item in igData.ItemsAllBase)
							treeNodeIG.Items.Add(ViewerDataStructure.ValueToTree(item, item));
					}
				}


				DataNodeBase[] dataNodeBaseItems = tagNode1.dataNodeBase.GetChildren();
				foreach(DataNodeBase dataNodeBaseItem in dataNodeBaseItems)
				{
					// A child that fails is replaced by a marker item, so the rest of the level
					// still loads.
					try
					{
						NodeToTree(treeNode1, dataNodeBaseItem, zanoreni - 1);
					}
					catch
					{
						treeNode1.Items.Add(new TreeViewItem() { Header = "!!! Chybny uzel !!!" });
					}
				}
			}


			// Only a call made with depth 3 marks the node as built, and later calls and the
			// expand handler then skip it.
			if(zanoreni == 3)
				tagNode1.expanded = true;
		}


		#endregion
		#region ...

		/// <summary>
		/// For each tagged child that is an info item, the handler clears its items and rebuilds
		/// them through NodeToTree with depth 2, so its children load one level before the user can
		/// see them.
		/// </summary>
		void ExtOnBeforeExpand(object sender, RoutedEventArgs e)
		{
			TreeViewItem treeNodeMain = e.OriginalSource as TreeViewItem;

			if(treeNodeMain.Tag == null)
				return;

			if(treeNodeMain.Tag.GetType() != typeof(TreeViewMyItem))
				return;

			TreeViewMyItem tag1 = (TreeViewMyItem)treeNodeMain.Tag;
			if(tag1.expanded)
				return;

			if(treeNodeMain.Items.Count == 0)
				return;


			// Items such as the InfoGroups header carry no TreeViewMyItem tag and are skipped.
			foreach(TreeViewItem treeNode1 in treeNodeMain.Items)
			{
				if(treeNode1 == null || treeNode1.Tag == null)
					continue;

				if(treeNode1.Tag.GetType() != typeof(TreeViewMyItem))
					continue;

				TreeViewMyItem tag2 = (TreeViewMyItem)treeNode1.Tag;

				if(tag2.dataNodeBase.Value.IsInfoItem)
				{
					this.itemsCount -= treeNode1.Items.Count;
					treeNode1.Items.Clear();

					this.NodeToTree(treeNode1, null);
				}
			}

			dlgSimpleGrid.Title = (!string.IsNullOrEmpty(Text) ? Text : "") + " Items [" + this.itemsCount + "]";
		}



		/// <summary>
		/// Opens either the node value of a node item or a DataValueExtBase that is held directly
		/// as the item's tag.
		/// </summary>
		void OnDoubleClick(object sender, EventArgs e)
		{
			TreeView tree = (TreeView)sender;
			TreeViewItem node = (TreeViewItem)tree.SelectedItem;
			if (node == null || node.Tag == null)
				return;


			if(node.Tag.GetType() == typeof(TreeViewMyItem))
				ViewerDataBase.View(((TreeViewMyItem)node.Tag).dataNodeBase.Value, false);
			else if (node.Tag is DataValueExtBase)
				ViewerDataBase.View((DataValueExtBase)node.Tag, false);
		}

		#endregion



		/// <summary>
		/// Links a tree item to its source node, and expanded marks a node whose children are not
		/// rebuilt.
		/// </summary>
		public class TreeViewMyItem
		{
			public DataNodeBase dataNodeBase = null;
			public bool expanded = false;
		}
	}
}
