/*
 * Holds a double that the buttons, the text box and the two typed setters change. Every user edit
 * goes through SetByUser, which rounds, redisplays and raises ValueChange only on a real change,
 * while ValueInt and ValueDouble set the value without raising it and choose the step the buttons
 * use.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace XUtils.GUIControls
{
    // Number box with up/down buttons, ValueChange is raised when the user changes the value
    public class NumericUpDown : UserControl
    {
        readonly TextBox textBox = new TextBox() { VerticalContentAlignment = VerticalAlignment.Center };
        double value = 0;
        double step = 1;

        public event PropertyChangedEventHandler ValueChange;

        public NumericUpDown()
        {
            RepeatButton up = new RepeatButton() { Content = "▲", FontSize = 7, Width = 16 };
            RepeatButton down = new RepeatButton() { Content = "▼", FontSize = 7, Width = 16 };
            // The lambdas read value and step at click time, so a later ValueInt or ValueDouble
            // set changes what a click adds; a held RepeatButton keeps raising Click.
            up.Click += (s, e) => SetByUser(value + step);
            down.Click += (s, e) => SetByUser(value - step);

            Grid buttons = new Grid();
            buttons.RowDefinitions.Add(new RowDefinition());
            buttons.RowDefinitions.Add(new RowDefinition());
            Grid.SetRow(down, 1);
            buttons.Children.Add(up);
            buttons.Children.Add(down);

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Right);
            panel.Children.Add(buttons);
            panel.Children.Add(textBox);
            Content = panel;

            textBox.LostFocus += (s, e) => TextToValue();
            textBox.KeyDown += (s, e) => { if (e.Key == Key.Enter) { TextToValue(); } };
            ShowValue();
        }

        public int ValueInt
        {
            get { return (int)System.Math.Round(value); }
            // ValueInt makes each click step by 1 and ValueDouble by 0.1; neither setter rounds
            // the value or raises ValueChange.
            set { step = 1; this.value = value; ShowValue(); }
        }

        public double ValueDouble
        {
            get { return value; }
            set { step = 0.1; this.value = value; ShowValue(); }
        }

        void ShowValue()
        {
            textBox.Text = value.ToString(CultureInfo.CurrentCulture);
        }

        void TextToValue()
        {
            // Runs only on focus loss or Enter; text that does not parse in the current culture is
            // overwritten with the current value.
            if (double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double v)) { SetByUser(v); }
            else { ShowValue(); }
        }

        void SetByUser(double v)
        {
            // Rounding to 6 decimals removes the drift of repeated 0.1 steps (0.1 + 0.2 gives
            // 0.30000000000000004, stored as 0.3), so the change test below compares rounded
            // values.
            v = System.Math.Round(v, 6);
            bool changed = v != value;
            value = v;
            ShowValue();
            if (changed) { ValueChange?.Invoke(this, new PropertyChangedEventArgs("Value")); }
        }
    }
}
