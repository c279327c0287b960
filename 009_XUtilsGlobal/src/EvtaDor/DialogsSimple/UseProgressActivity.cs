/*
 * Wraps a DlgProgressActivity window behind IUseProgressActivity. The dialog is created lazily on
 * Start. Each ItemActual call updates its bar and label, pumps pending messages and reports
 * whether a stop was requested. Close discards the dialog, so the next Start builds a new one. The
 * count set by Items is kept and applied whenever the dialog appears later.
 */
using System.Windows;

namespace EvtaDor.DialogsSimple
{
  /// <summary>
  /// IUseProgressActivity by the dialog DlgProgressActivity (driven by hand)
  /// </summary>
  public class UseProgressActivity : IUseProgressActivity
  {
    private readonly Window owner;
    private readonly string title;
    private readonly string label;
    private readonly bool stopEnable;

    private DlgProgressActivity dlg;
    private uint items;

    public UseProgressActivity(Window owner, string title, string label, bool stopEnable)
    {
      this.owner = owner;
      this.title = title;
      this.label = label;
      this.stopEnable = stopEnable;
    }

    public void Items(uint items)
    {
      this.items = items;
      if (dlg != null)
        dlg.ProgressStateMax = items;
    }

    public void Start()
    {
      // A dialog left by Hide is reused, so only its range and stop flag are reset below.
      if (dlg == null)
      {
        dlg = new DlgProgressActivity();
        dlg.Owner = owner;
        dlg.WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
        dlg.Title = title;
        dlg.LabelName = label;
        dlg.StopEnable = stopEnable;
      }
      dlg.ProgressStateMin = 0;
      dlg.ProgressStateMax = items;
      dlg.StopSignal = false;
      dlg.Show();
    }

    public void Stop()
    {
      if (dlg != null)
        dlg.StopSignal = true;
    }

    public bool ItemActual(uint item)
    {
      if (dlg == null)
        return false;
      if (items > 0)
      {
        dlg.ProgressStateAktual = item;
        dlg.LabelState = item + " z " + items;
      }
      else
        dlg.LabelState = item.ToString();
      // Pumps pending window messages so the dialog can repaint and register a stop request while
      // the caller's loop holds the thread.
      System.Windows.Forms.Application.DoEvents();
      return !dlg.StopSignal;
    }

    public bool StopSignal
    {
      get { return dlg != null && dlg.StopSignal; }
    }

    public void Hide()
    {
      if (dlg != null)
        dlg.Hide();
    }

    public void Close()
    {
      if (dlg != null)
        dlg.Close();
      dlg = null;
    }
  }
}
