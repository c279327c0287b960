using System.Windows;
using System.Windows.Media;  // Color

namespace EvtaDor.Battery {
    public class Battery01 {

        /// <summary>
        /// End is only the wrap-around marker for cycling and is never displayed.
        /// </summary>
        public enum BatShowType { State, Percent, Volts, End }
        public enum BatState { None, Empt, Crit, Warn, Good, Full, XXX }

        /// <summary>
        /// Indexed by BatState, None through Full. XXX has no colour and only serves as stateLast.
        /// </summary>
        static Color[] batColors = { Colors.White, Colors.Black, Colors.Red, Colors.Orange, Colors.LightGreen, Colors.Green };

        static public UCBattery ControlBattery {   // UCBattery = EvtaDor.Battery
            get { return controlBattery; }
            set {
                // Each assignment subscribes the mouse handler again. Show requires this to be set
                // first.
                controlBattery = value;
                controlBattery.bBattery.MouseDown += BatteryOnMouseDown;
            }
        }
        static private UCBattery controlBattery = null;
        /// <summary>
        /// stateLast = XXX differs from every real state, so the next Show always repaints the
        /// colour.
        /// </summary>
        static public void Init() {  State = Battery01.PowerType = Battery01.Volts = 0; stateLast = BatState.XXX; Show(); }

        static private BatState                stateBatActual = BatState.None;   // status of power or battery [0 ,,  5] (None, Empt, Crit, Warn, Good, Full)
        static                    BatState     stateLast      = BatState.None;   // previous status

        static public BatShowType              ShowType       { get; set; }  // the type to display (string, Percent, Volts)
        static public int                      State          { get; set; }  // status of power or battery [0 ,,  5] (None, Empt, Crit, Warn, Good, Full)
        static public int                      PowerType      { get; set; }  // type of supply
        static public int                      Volts          { get; set; }  // Voltage Battery (in hundredths of a volt)
        static private  string                 batteryText    = string.Empty;

        static private void BatteryOnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            // A click cycles State, then Percent, then Volts, then back to State.
            int shT = (int)(ShowType + 1) ; ShowType = (BatShowType)shT; if (shT == (int)BatShowType.End) ShowType = BatShowType.State; Battery01.Show();
        }

        static public void Show() { 
            stateBatActual  = (BatState)State;
            if (stateBatActual == BatState.None) {
                batteryText = "---";
            } else {
                switch(ShowType) {
                  case BatShowType.State  : batteryText = stateBatActual.ToString()                 ; break;
                  case BatShowType.Percent: batteryText = "xxx%"                                    ; break;
                  // Volts is in hundredths, e.g. 1234 shows as "12.34V".
                  case BatShowType.Volts  : batteryText = (Volts/100.0f).ToString("F2") + "V"       ; break;
                }
            }

            // Runs on the control's dispatcher, so Show may be called from any thread.
            controlBattery.Dispatcher.Invoke(() => {
                                                     // The brush is replaced only when the state changes;
                                                     // the text is updated every time.
                                                     if (stateLast != stateBatActual) {    // update status
                                                         controlBattery.rBatteryColor.Fill = XUtils.Graphics.Brushes.GetSolidColorBrush(batColors[(int)stateBatActual]);
                                                         stateLast = stateBatActual;
                                                     }
                                                     controlBattery.tbBatteryText.Text  = batteryText;
                                            }
            );
        }

    } // class

}
