/*
 * Edits a text in a dialog whose title, prompt, text and button captions are exposed as string
 * properties. OK and Cancel set DialogResult, which closes the window when it was opened with
 * ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvtaDor.DialogsSimple
{
  /// <summary>
  /// Interaction logic for DlgSimpleTextBox.xaml
  /// </summary>
  public partial class DlgSimpleTextBox : System.Windows.Window
  {

    public DlgSimpleTextBox()
    {
      InitializeComponent();
    }

    public string TextTitle
    {
      get { return this.Title; }
      set { this.Title = value; }
    }

    public string TextInfo
    {
      get { return Label.Text; }
      set { Label.Text = value; }
    }

    public string TextEdit
    {
      get { return this.Text.Text; }
      set { this.Text.Text = value; }
    }

    public string TextButtonCancel
    {
      get { return this.buttonCancel.Text; }
      set { this.buttonCancel.Text = value; }
    }

    public string TextButtonOK
    {
      get { return this.buttonOK.Text; }
      set { this.buttonOK.Text = value; }
    }

    private void ButtonCancelOnClick(object sender, RoutedEventArgs e)
    {
      this.DialogResult = false;
    }

    private void ButtonOKOnClick(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
    }


    private void WindowLoaded(object sender, RoutedEventArgs e)
    {
      this.Text.Focus();
    }

    /// <summary>
    /// On each resize, the font is computed from the text box's actual size using the sample "AAA",
    /// then enlarged by a tenth (a size of 20 becomes 22), and focus returns to the text box.
    /// </summary>
    private void WindowSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
    {
      System.Drawing.Font f = AppWPF.Text01.FindFont("AAA", (int)this.Text.ActualWidth, (int)this.Text.ActualHeight);
      this.Text.FontSize = f.Size*1.1f;
      this.Text.Focus();
    }

  }
}
