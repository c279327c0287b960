using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Module.Tasks.TaskRozbor;
using Utils;
using XUtils.Delegates;
using XUtils.Others;


namespace Module.Tasks.TaskRozbor
{
    public partial class TaskRozborForm : UserControl
    {
        #region Definice událostí pro jiný objekt aplikace ( např. WindowMain)
        // Událost na provedení akce po kliknutí na příslušnou položku tzv. OnItemAction
        public delegate void OnItemAction(Key key);
        public OnItemAction onItemAction = null;
        #endregion

        #region Nastavení reakce na TouchDown a TouchUp
        /// <summary>
        /// Write-only; the value is in seconds, e.g. 1.5 gives a Limit of 1.5 s.
        /// </summary>
        public double TouchTime
        {
            set
            {
                mouseOrTouchTime.Limit = TimeSpan.FromSeconds(value);
            }
        }

        // Prostě textová hodnota při stisku nebo uvolnění kteréhokoliv TextBoxu ve formuláři
        // To je potřeba pro správné uchování hodnoty aktuálně nastavované položky
        // při pohybu po formuláři pomocí najetí, stisků tlačítek nebo dotyků na Dotykové přístroje
        public TextBox TextBoxFocused { get; set; }
        #endregion

        /// <summary>
        /// Created at field initialisation, so the TouchTime setter works before the control is
        /// loaded.
        /// </summary>
        private MouseOrTouchTime mouseOrTouchTime = new MouseOrTouchTime();

        public TaskRozborForm()
        {
            InitializeComponent();
        }

        public void UserControlOnLoaded(object sender, RoutedEventArgs e)
        {
            // When mouseOrTouchTime fires delegateHigh, it is handled like a click on the item,
            // and Return is passed on. The null event args are never read by TextPolozky.
            mouseOrTouchTime.delegateHigh = ((sender2) => TextPolozky(sender2, null));

            // Nastaví se datum v rozboru
            DateTimeContextMenuItemSetActualClick(null, null);

            // Kurzor dá na Rozbor (pokud je třeba udělejte na Jmeno)
            tbRozborType.Focus();
        }        

        // Po stisknutí myši na kterýmkoliv TextBoxu v Rozboru
        protected void TextPolozky(object sender, MouseButtonEventArgs e)
        {            
            // Poslat jednotce Enter že na vybraný text je kliknuto
            if (onItemAction != null)
            {
                onItemAction(Key.Return);
            }
        }

        // Po obdržení focusu TextBoxem v Rozboru
        private void RozborItemGotFocus(object sender, RoutedEventArgs e)
        {
            // Only the sender gets the active brush and becomes TextBoxFocused; all other
            // non-tbInfo boxes revert to default. Matching is by Name.
            foreach (var tb in GUIComponents.FindVisualChildren<TextBox>(MainGrid))
            {
                // Info Řádky se mění v Tasks.cs
                if (tb.Name.StartsWith("tbInfo")) continue;
             
                tb.Background = (tb.Name == ((TextBox)sender).Name) ? Constants.listBoxColorActive : Constants.listBoxColorDefault;
                if (tb.Name == ((TextBox)sender).Name)
                {
                    TextBoxFocused = tb;
                }
            }            
        }

        // Odchycení stisků tlačítek v tomto Okně a delegace akce dalším události v otevřeném Tasku
        private void UserControlOnPreviewKeyDown(object sender, KeyEventArgs e)
        {            
            // Handluje se událost, která provede událost v objektu OnItemAction
            // Ten je definován v TaskRozbor.cs - Task()
            // A nedojde tak k dalšímu auto-focusování a posunu na další control
            if (e.Key == Key.Return || e.Key == Key.Up || e.Key == Key.Down)
            {
                if (onItemAction != null)
                {
                    onItemAction(e.Key);
                }
            }
        }

        /// <summary>
        /// Starts at int.MaxValue so the first TextChanged can never look like a step from 5 to 6
        /// characters.
        /// </summary>
        private int rodneCisloLastDigit = int.MaxValue;

        private void RodneCisloTextChanged(object sender, TextChangedEventArgs e)
        {
            // Rodné číslo 12 chars (0-11)
            if (rodneCisloLastDigit == 5 && tbRodneCislo.Text.Length == 6)
            {
                // The slash is added only when the length grows from 5 to 6, i.e. when the sixth
                // digit is typed. Deleting from 7 back to 6, or pasting several characters at
                // once, adds nothing.
                tbRodneCislo.Text += "/";
                // Assigning Text resets the caret, so it is moved past the slash to let typing
                // continue.
                tbRodneCislo.CaretIndex = tbRodneCislo.Text.Length;
            }
            rodneCisloLastDigit = tbRodneCislo.Text.Length;
            e.Handled = true;
        }

        #region Context menu příznaků flagů v každé buňce
        public void DateTimeContextMenuItemSetActualClick(object sender, RoutedEventArgs e)
        {
            // Zadej aktuální datum (aby se na datum neklikalo pomocí Return)
            tbDateTime.Text = DateTime.Now.ToString("dd'.'MM'.'yyyy   (HH:mm'h')");
            tbDateTime.Tag = null;

            // Handluje se událost, nebo se nevyvolá DateTimeContextMenuItemSetActualClick
            // a tím v mainwindow.cs řádek 3509 převod focusu na další items
            if (e != null)
            {
                e.Handled = true;
            }
        }
        private void DateTimeContextMenuItemClearClick(object sender, RoutedEventArgs e)
        {
            tbDateTime.Text = string.Empty;
            tbDateTime.Tag = null;
            // Po mazání se jde rovnou na nastavení data do formátu  0   0 .   0   0 .   0   0   0   0
            datePickerRozbor.Focus();

            // Handluje se událost, nebo se nevyvolá DateTimeContextMenuItemSetActualClick
            // a tím v mainwindow.cs řádek 3509 převod focusu na další items
            e.Handled = true;
        }
        private void DateTimePickerOnCalendarClosed(object sender, RoutedEventArgs e)
        {
            // Closing the calendar without a selection leaves the text unchanged. A picked date
            // carries no time, unlike the current-date format.
            if (datePickerRozbor.SelectedDate.HasValue)
            {
                tbDateTime.Text = datePickerRozbor.SelectedDate.Value.ToString("dd.MM.yyyy");
                tbDateTime.Tag = null;
            }

            try
            {
                e.Handled = true;
            }
            catch
            {
                // ignor
            }
        }
        #endregion

        // Touch events
        #region Nastavení reakce na TouchDown a TouchUp
        private void TextBoxMouseDown(object sender, MouseButtonEventArgs e)
        {           
        }
        private void TextBoxMouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void TextBoxTouchDown(object sender, TouchEventArgs e)
        {
            if (sender is TextBox)
            {
                // The highlight is repeated on both touch down and up. The press state (true on
                // down, false on up) is then handed to mouseOrTouchTime.
                RozborItemGotFocus(sender, null);
                mouseOrTouchTime.SenderDownOrUp(sender, true, e);
            }
        }
        private void TextBoxTouchUp(object sender, TouchEventArgs e)
        {
            if (sender is TextBox)
            {
                RozborItemGotFocus(sender, null);
                mouseOrTouchTime.SenderDownOrUp(sender, false, e);
            }
        }
        #endregion
    }
}
