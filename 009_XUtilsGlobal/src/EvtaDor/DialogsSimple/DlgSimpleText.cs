/*
 * Builds a simple message dialog in code on a DlgSimpleEmpty window, with the main text in the
 * upper part and the chosen buttons in the lower part. Callers set Owner, the texts and Buttons,
 * then call ShowDialog, which blocks until the window closes, and then read Result.
 */
using System.Windows;
using System.Windows.Controls;
using XUtils.Delegates;

namespace EvtaDor.DialogsSimple
{
  public class DlgSimpleText
  {
    private DlgSimpleEmpty dlgSimpleEmpty = new DlgSimpleEmpty();

    /// <summary>
    /// Values are bit flags, so YesNo (3) is Yes (1) plus No (2), and both buttons are shown.
    /// </summary>
    public enum EnumButtons { None = 0, Yes = 1, No = 2, YesNo = 3, Ok = 4 } 

    public Window Owner { get; set; }
    public string TextDialog { get; set; }
    public string TextMain { get; set; }
    public EnumButtons Buttons { get; set; }

    /// <summary>
    /// Stays None when the window is closed without pressing a button.
    /// </summary>
    public EnumButtons Result { get; private set; }

    public Window DlgWindow
    {
      get { return dlgSimpleEmpty; }
    }

    public void ShowDialog()
    {      
      Result = EnumButtons.None;
      dlgSimpleEmpty.Owner = Owner;
      dlgSimpleEmpty.Width = 500;
      dlgSimpleEmpty.Height = 300;
      dlgSimpleEmpty.Title = TextDialog;
      // Star heights of 80 and 20 give the text four fifths of the height, and the Viewbox scales
      // the wrapped text to fit its row.
      dlgSimpleEmpty.GridBase.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80.0, GridUnitType.Star) });
      dlgSimpleEmpty.GridBase.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(20.0, GridUnitType.Star) });

      Viewbox vbInfo = new Viewbox();
      TextBlock tbInfo = new TextBlock() { Text = TextMain, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(5) };
      vbInfo.Child = tbInfo;
      dlgSimpleEmpty.GridBase.Children.Add(vbInfo);
      Grid.SetRow(vbInfo, 0);
      if (Buttons != EnumButtons.None)
      {
        Grid gridButtons = new Grid();
        // Buttons take fixed columns (No 0, Yes 1, OK 2), but one column is added per shown
        // button; with Ok alone the grid has a single column, and index 2 lands in it.
        if (Buttons.HasFlag(EnumButtons.No))
          this.CreateButton(gridButtons, 0, "Ne", () =>
          {
            Result = EnumButtons.No;
            dlgSimpleEmpty.DialogResult = true;
            dlgSimpleEmpty.Close();
          });
        if (Buttons.HasFlag(EnumButtons.Yes))
          this.CreateButton(gridButtons, 1, "Ano", () =>
          {
            Result = EnumButtons.Yes;
            dlgSimpleEmpty.DialogResult = true;
            dlgSimpleEmpty.Close();
          });
        if (Buttons.HasFlag(EnumButtons.Ok))
          this.CreateButton(gridButtons, 2, "OK", () =>
          {
            Result = EnumButtons.Ok;
            dlgSimpleEmpty.DialogResult = true;
            dlgSimpleEmpty.Close();
          });

        dlgSimpleEmpty.GridBase.Children.Add(gridButtons);
        Grid.SetRow(gridButtons, 1);
      }

      dlgSimpleEmpty.ShowDialog();
    }

    /// <summary>
    /// Each button adds one equal star column, and a click runs the given action if one was passed.
    /// </summary>
    private void CreateButton(Grid grid, int pos, string text, DelegatesUniversal.DelegateUniversalVoidToVoid click)
    {
      Button but = new Button() { Margin = new Thickness(3), Content = new Viewbox() { Child = new TextBlock() { Text = text, FontWeight = FontWeights.Bold, Margin = new Thickness(2) } } };
      but.Click += (sender, e) => { if (click != null) click(); };
      grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(50, GridUnitType.Star) });
      grid.Children.Add(but);
      Grid.SetColumn(but, pos);
    }

  }
}
