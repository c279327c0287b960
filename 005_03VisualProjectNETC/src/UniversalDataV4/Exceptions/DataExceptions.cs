/*
 * Shows a modal Windows Forms message box with the given body text and title.
 */
namespace UniversalDataV4.Exceptions
{
    public class DataExceptions
    {
        public static void MessageDialog(string textmain, string textTitle)
        {
            System.Windows.Forms.MessageBox.Show(textmain, textTitle);
        }
    }
}
