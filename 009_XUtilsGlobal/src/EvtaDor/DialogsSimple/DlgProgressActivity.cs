/*
 * Shows a progress window while a delegate is called once for each number from ProgressStateMin up
 * to, but not including, ProgressStateMax. Callers set the range, RangeType and labels first, then
 * call Run. Run shows the window, drives the loop on the calling thread and closes the window when
 * the loop ends. Both the Stop button and the delegate's return value can end the loop early, and
 * Run reports how it ended as an EnumResult.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;

namespace EvtaDor.DialogsSimple
{
  /// <summary>
  /// Interaction logic for DlgProgressActivity.xaml
  /// </summary>
  public partial class DlgProgressActivity : System.Windows.Window
  {
    // ------------------------------------------------------------
    #region GlobalnÃ­ promÄnnÃ©, konstanty

    public enum EnumContinue
    {
      None, Next, Finish
    }
    public enum EnumResult
    {
      InvalidParam, OK, Stop, Error
    }
    public enum EnumRangeType
    {
      Percent, Numbers
    }
    public delegate EnumContinue DelegateNext(uint number);

    /// <summary>
    /// Set by the Stop button and read once per step in Run; Run clears it before the loop starts.
    /// </summary>
    private bool stopSignal;

    #endregion GlobalnÃ­ promÄnnÃ©, konstanty



    // ------------------------------------------------------------
    #region Conctructor

    public DlgProgressActivity()
    {
      InitializeComponent();
    }

    #endregion Conctructor


    public string Title
    {
      // Hides Window.Title, so it takes effect only through this type; a null or blank text
      // becomes "---".
      set { if (!string.IsNullOrWhiteSpace(value)) base.Title = value; else base.Title = "---"; }
    }


    public uint ProgressStateMin
    {
      get { return (uint)pbState.Minimum; }
      set { pbState.Minimum = (double)value; }
    }

    public uint ProgressStateMax
    {
      get { return (uint)pbState.Maximum; }
      set { pbState.Maximum = (double)value; }
    }

    public uint ProgressStateAktual
    {
      set
      {
        // Values above Maximum are clamped, and UpdateLayout makes the bar redraw before the next
        // step.
        if ((value) > pbState.Maximum) value = (uint)pbState.Maximum;
        pbState.Value = (double)value;
        pbState.UpdateLayout();
      }
    }

    public string LabelName
    {
      set { lActionName.Content = value; }
    }
    public string LabelState
    {
      set { lActionState.Content = value; }
    }
    public string LabelTime
    {
      set { lActionTime.Content = value; }
    }

    public bool StopEnable
    {
      set { this.bStop.IsEnabled = value; }
    }

    public bool StopSignal
    {
      get { return stopSignal; }
      set { stopSignal = value; }
    }

    private void OnStopClick(object sender, RoutedEventArgs e)
    {
      stopSignal = true;
    }

    public EnumRangeType RangeType { get; set; }

    public EnumResult Run(DelegateNext delegateNext)
    {
      if (delegateNext == null)
        return EnumResult.InvalidParam;

      Show();
      stopSignal = false;
      try
      {
        // With Min 0 and Max 4, the delegate gets 0, 1, 2, 3 and Percent shows 0 %, 25 %, 50 %, 75
        // %. If Min is not below Max, the loop is skipped and Run returns OK.
        for (uint i = ProgressStateMin; i < ProgressStateMax; ++i)
        {
          if (stopSignal)
            return EnumResult.Stop;
          if (EnumContinue.Finish == delegateNext(i))
            return EnumResult.Stop;
          // DoEvents pumps pending messages so a Stop click can set stopSignal while this loop
          // holds the thread.
          System.Windows.Forms.Application.DoEvents();
          switch (this.RangeType)
          {
            case EnumRangeType.Percent: LabelState = (((int)(100.0 * i / ProgressStateMax)).ToString() + " %"); break;
            case EnumRangeType.Numbers: LabelState = (i.ToString() + " z " + ProgressStateMax); break;
            default: break;
          }
          ProgressStateAktual = i;
        }
        return EnumResult.OK;
      }
      catch
      {
        return EnumResult.Error;
      }
      finally
      {
        Close();
      }
    }

  }
}
