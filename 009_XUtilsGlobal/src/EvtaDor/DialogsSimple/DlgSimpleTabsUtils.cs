/*
 * Builds a modal tabbed dialog whose tabs are pages loaded by URI into frames. Callers describe
 * each tab with a TabControlItemInfo, optionally gather them in TabControlItemInfosStore, and call
 * DlgSimpleTabsUtils.Show. For each tab, TabToDialog waits until the page has navigated, then
 * hands it its data objects and calls SetValues. When the dialog closes with OK, each visible
 * page's GetValues runs, every SetupWrapper in its data is saved, and OnDlgClosed receives true;
 * any other close passes false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Windows.Navigation;
using XUtils.Setup;
using System.Collections.Generic;
using XUtils.Xml;
using XUtils.Delegates;


namespace EvtaDor.DialogsSimple
{
  /// <summary>
  /// Describes one tab: tabName is the header, tabContent is the page URI, and dataToFromPage holds
  /// the objects handed to the page and, for SetupWrapper entries, saved on OK.
  /// </summary>
  public class TabControlItemInfo
  {
    public enum EnumAction
    {
      None, SetValue
    }

    public string tabName = string.Empty;
    public string tabContent = string.Empty;
    public string mainControlName = string.Empty;
    public bool Visible { get; set; } = true;
    public ITabControlItemInfoUserControl iTabControlItemInfoUserControl;

    public EnumAction action;
    public object[] dataToFromPage;

    /// <summary>
    /// Clears the loaded page, the data objects and the action; TabToDialog fills the page link
    /// again when its page navigates.
    /// </summary>
    public void Reset()
    {
      iTabControlItemInfoUserControl = null;
      dataToFromPage = null;
      action = EnumAction.None;
    }
  }
  //------------------------------------------------  

  public class TabControlItemInfosStore
  {
    protected List<TabControlItemInfo> tabs;

    public void Add(params TabControlItemInfo[] tabControlItemInfos)
    {
      if (tabControlItemInfos == null || tabControlItemInfos.Length == 0)
        return;
      // The list is created on the first non-empty Add, so IsTabs stays false and Tabs stays empty
      // until then.
      if (tabs == null)
        tabs = new List<TabControlItemInfo>();
      tabs.AddRange(tabControlItemInfos);
    }

    public void Add(params TabControlItemInfo[][] tabControlItemInfoss)
    {
      if (tabControlItemInfoss == null || tabControlItemInfoss.Length == 0)
        return;
      if (tabs == null)
        tabs = new List<TabControlItemInfo>();
      // Null inner arrays are skipped, so Add(a, null, b) stores the items of a and then those of
      // b.
      foreach (var tci in tabControlItemInfoss)
        if (tci != null)
          tabs.AddRange(tci);
    }

    public bool IsTabs { get { return tabs != null && tabs.Count > 0; } }

    /// <summary>
    /// Returns a new array on each call, so changing the array does not change the stored list.
    /// </summary>
    public TabControlItemInfo[] Tabs { get { return tabs == null ? new TabControlItemInfo[0] : tabs.ToArray(); } }
  }

  public class DlgSimpleTabsUtils 
  {
    public delegate bool DelegateDlgClosed(bool ret);
    DlgSimpleTabs dlgSimpleTabs;

    public string Header { get; set; }

    public int WidthDlg { get; set; } = 400;
    public int HeightDlg { get; set; } = 400;
    public int FontSizeDlg { get; set; } = 20;
    public Window Owner { get; set; }
    public WindowStartupLocation StartupLocation { get; set; }

    public object[] OthersClasses { get; set; }

    public DelegateDlgClosed OnDlgClosed;

    public bool NoCancelButton { get; set; }

    public int SelectTab { get; set; }

    public async Task Show(params TabControlItemInfo[][] tabControlItemInfoss)
    {
      TabControlItemInfosStore store = new TabControlItemInfosStore();
      store.Add(tabControlItemInfoss);

      await Show(store.Tabs);
    }

    public async Task Show(params TabControlItemInfo[] tabControlItemInfos)
    {
      if (tabControlItemInfos == null || tabControlItemInfos.Length == 0)
      {
        MessageBox.Show("Neni dostupna zadna konfigurace!", "Konfigurace", MessageBoxButton.OK);
        return;
      }

      dlgSimpleTabs = new DlgSimpleTabs();
      dlgSimpleTabs.Width = WidthDlg;
      // Equal MinWidth and MaxWidth fix the width, while HeightDlg is only the starting height.
      dlgSimpleTabs.MinWidth = WidthDlg;
      dlgSimpleTabs.MaxWidth = WidthDlg;
      dlgSimpleTabs.Height = HeightDlg;
      dlgSimpleTabs.WindowStyle = WindowStyle.ToolWindow;
      dlgSimpleTabs.TextHeader = Header;
      dlgSimpleTabs.Owner = this.Owner;
      dlgSimpleTabs.WindowStartupLocation = StartupLocation;
      dlgSimpleTabs.FontSize = FontSizeDlg;
      dlgSimpleTabs.CancelButton.Visibility = !NoCancelButton ? Visibility.Visible : Visibility.Collapsed;
      // Each visible tab is awaited in turn, so tabs appear in the given order and the next tab is
      // added only after the previous page has navigated.
      foreach (TabControlItemInfo item1 in tabControlItemInfos)
      {
        if (!item1.Visible)
          continue;
        await TabToDialog(dlgSimpleTabs.Tabs, item1, OthersClasses);
      }

      // Applied after all tabs are inserted; it indexes only the tabs that were added, so hidden
      // tabs shift the numbering.
      dlgSimpleTabs.Tabs.SelectedIndex = SelectTab;

      dlgSimpleTabs.Closing += (sender, e) =>
      {
        // Any exception from GetValues, the saves or the callback is swallowed here.
        try
        {
          DlgSimpleTabs dlg = (DlgSimpleTabs)sender;
          // Reads DlgSimpleTabs.DialogResult, which only its OK and Cancel buttons set; closing
          // through the title bar leaves it null, so false is reported.
          if (dlg.DialogResult != null)
            if ((bool)dlg.DialogResult)
            {
              foreach (TabControlItemInfo item1 in tabControlItemInfos)
              {
                if (!item1.Visible)
                  continue;
                // Runs before the SetupWrapper entries of the same tab are saved.
                item1.iTabControlItemInfoUserControl.GetValues();
                if (item1.dataToFromPage == null)
                  continue;
                foreach (object item2 in item1.dataToFromPage)
                {
                  if (item2 is SetupWrapper)
                   ((SetupWrapper)item2).Save(XmlSerialization.EnumParams.None);
                }
              }
              if (OnDlgClosed != null)
                OnDlgClosed(true);
              return;
            }
          if (OnDlgClosed != null)
            OnDlgClosed(false);
        }
        catch { };
      };

      // Blocks until the dialog closes; the returned value is discarded because the outcome
      // travels through the Closing handler.
      _ = dlgSimpleTabs.ShowDialog();
    }

    public void Close()
    {
      if (dlgSimpleTabs != null)
        dlgSimpleTabs.Close();
    }

    /// <summary>
    /// Inserts a tab whose frame loads tabContent and returns a task that completes with the page
    /// once it has navigated. The page is cast to ITabControlItemInfoUserControl; a null page gets
    /// no data and no SetValues call, but the task still completes with null.
    /// </summary>
    public static Task<ITabControlItemInfoUserControl> TabToDialog(TabControl tabControl, TabControlItemInfo taskTabConfigInfo, object[] OthersClasses = null, int pos = -1)
    {

      TaskCompletionSource<ITabControlItemInfoUserControl> taskSource = new TaskCompletionSource<ITabControlItemInfoUserControl>();
      TabItem ti = new TabItem();
      Frame f = new Frame();
      f.JournalOwnership = JournalOwnership.OwnsJournal;
      f.NavigationUIVisibility = NavigationUIVisibility.Hidden;
      f.Navigate(new System.Uri(taskTabConfigInfo.tabContent, UriKind.RelativeOrAbsolute));
      f.Navigated += (sender, e) =>
      {
        taskTabConfigInfo.iTabControlItemInfoUserControl = (ITabControlItemInfoUserControl)((Frame)sender).Content;
        if (taskTabConfigInfo.iTabControlItemInfoUserControl != null)
        { // classes
          // The page receives its own dataToFromPage objects first, then the shared OthersClasses.
          List<object> lclassesToDlg = new List<object>();
          if (taskTabConfigInfo.dataToFromPage != null)
            lclassesToDlg.AddRange(taskTabConfigInfo.dataToFromPage);
          if (OthersClasses != null)
            lclassesToDlg.AddRange(OthersClasses);

          taskTabConfigInfo.iTabControlItemInfoUserControl.ClassesToDlg(lclassesToDlg);
          taskTabConfigInfo.iTabControlItemInfoUserControl.SetValues();
        }
        taskSource.SetResult(taskTabConfigInfo.iTabControlItemInfoUserControl);
      };

      // A negative pos appends the tab: with three tabs, pos -1 becomes 3.
      if (pos < 0)
        pos = tabControl.Items.Count;

      ti.Header = taskTabConfigInfo.tabName;
      ti.Content = f;
      ti.FontWeight = FontWeights.Bold;
      tabControl.Items.Insert((pos), ti);

      return taskSource.Task;
    }

  }

}
