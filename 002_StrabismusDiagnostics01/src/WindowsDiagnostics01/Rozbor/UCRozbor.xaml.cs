using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WindowsDiagnostics01.Module.Tasks.TaskRozbor;
using XUtils.Others;

namespace WindowsDiagnostics01.Rozbor {
    public partial class UCRozbor : UserControl {
        public UCRozbor() {
            this.InitializeComponent();
        }

        public delegate void OnItemAction();

        public OnItemAction onItemAction;

        protected void TextPolozky(object sender, MouseButtonEventArgs e) {
            onItemAction?.Invoke();
        }

        private void RozborItemGotFocus(object sender, RoutedEventArgs e) {
            foreach (var tb in GUIComponents.FindVisualChildren<TextBox>(gridMain)) {
                // Text boxes named tbInfo keep their colour. Only the box that got focus is marked
                // active.
                if (!tb.Name.StartsWith("tbInfo"))
                    tb.Background = tb.Name == ((TextBox) sender).Name ? Constants.listBoxColorActive : Constants.listBoxColorDefault;
            }
        }

        /// <summary>
        ///     pri psani rodneho cisla se po sestem znaku automaticky vepise lomitko
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        int rodneCisloLastDigit = int.MaxValue;
        private void RodneCisloTextChanged(object sender, TextChangedEventArgs e) {
            // The slash is added only when the length goes from 5 to 6, so deleting back from 7 or
            // pasting six characters adds none. The int.MaxValue start keeps the first change from
            // matching.
            if (rodneCisloLastDigit == 5 && tbRodneCislo.Text.Length == 6) {
                // Setting Text raises this handler again at length 7, which stores 7 and adds
                // nothing.
                tbRodneCislo.Text += "/";
                // Moves the caret to the end so typing continues after the slash.
                tbRodneCislo.CaretIndex = tbRodneCislo.Text.Length;
            }
            rodneCisloLastDigit = tbRodneCislo.Text.Length;
        }

        /// <summary>
        ///     datum labelu DateTime se vyplni aktualnim casem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DateTimeContextMenuItemSetActualClick(object sender, RoutedEventArgs e) {
            // The h is quoted because h alone is the 12-hour specifier.
            tbDateTime.Text = DateTime.Now.ToString("dd'.'MM'.'yyyy   (HH:mm'h')");
        }

        /// <summary>
        ///     datum labelu DateTime se vymaze
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DateTimeContextMenuItemClearClick(object sender, RoutedEventArgs e) {
            tbDateTime.Text = string.Empty;
            datePickerRozbor.Focus();
        }

        /// <summary>
        ///     po uzavreni kalendare se vybrane datum vepise do DateTime
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dateTimePicker_CalendarClosed(object sender, RoutedEventArgs e) {
            // Closing without choosing a date leaves the text unchanged.
            if (datePickerRozbor.SelectedDate.HasValue)
                tbDateTime.Text = datePickerRozbor.SelectedDate.Value.ToString("dd.MM.yyyy");
        }
    }
}
