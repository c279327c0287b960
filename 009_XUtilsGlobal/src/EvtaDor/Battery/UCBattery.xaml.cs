using System.Windows.Controls;

namespace EvtaDor.Battery
{
    /// <summary>
    /// Battery indicator shown by Battery01 (color of the state and the text, click changes the text type)
    /// </summary>
    public partial class UCBattery : UserControl
    {
        public UCBattery()
        {
            InitializeComponent();
        }
    }
}
