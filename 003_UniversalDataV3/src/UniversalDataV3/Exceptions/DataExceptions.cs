using System.Windows.Forms;

namespace UniversalDataV3.Exceptions
{
    //------------------------------------------------------------------------------
    /// <summary>
    /// Zachytavac vyjimek specialni pro data a generalizace
    /// </summary>
    public class DataExceptions
    {
        // Zobrazeni zpravy pres MessageBox z windows forms
        public static void MessageDialog(string textmain, string textTitle)
        {
            // Shows a modal box and returns only after the user closes it.
            System.Windows.Forms.MessageBox.Show(textmain, textTitle);
        }
    }
}
