/*
 * A selection dialog for a list of text options, which the user can also edit. Setting Polozky
 * fills the list box behind a leading "---" entry, and an option marked with a leading "!" is the
 * preselected one. Keys, buttons, double-click and a touch-hold handled by mouseOrTouchTime all
 * end in ProcessAction. Closing only hides the window, so the owner can reuse it and read
 * ResultOK, Polozka and Changed afterwards. ModeEdit must be set before Polozky, because the
 * Polozky setter reads it to show or hide the editing row.
 */
using System;
using Utils;
using EvtaDor.Collections;
using XUtils.Delegates;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Module.Tasks.TaskRozbor
{
    /// <summary>
    /// Interaction logic for TaskRozborMoznosti.xaml
    /// Interakční logika pro TaskRozborMoznosti.xaml
    /// </summary>
    public partial class TaskRozborMoznosti : Window
    {
        /// <summary>
        /// The caller's list, edited in place by the add, remove, change and preselect handlers;
        /// list box index i matches polozky index i - 1 because of "---".
        /// </summary>
        private List<string> polozky;
        private bool modeEdit;

        /// <summary>
        /// Set to true by the edit handlers and reset to false each time Polozky is assigned.
        /// </summary>
        private bool changed;

        public TaskRozborMoznosti()
        {
            InitializeComponent();
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        public bool ModeEdit
        {
            set
            {
                modeEdit = value;
            }
        }

        public bool Changed
        {
            get
            {
                return changed;
            }
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Touch down and up on the list box are passed to mouseOrTouchTime, and this delegate
            // is the action it gets: copy the selection to the edit box and confirm as if Enter
            // were pressed.
            mouseOrTouchTime.delegateHigh = delegate (object sender2)
            {
                tbEditedItem.Text = listBoxItems.SelectedIndex >= 0 ? (string)listBoxItems.SelectedItem : "";
                ProcessAction(Key.Enter);
            };
        }

        private void ItemLoaded(object sender, RoutedEventArgs e)
        {
            LanguagesTexts.texts.ToControl((FrameworkElement)sender, "Rozbor", null);
        }

        MouseOrTouchTime mouseOrTouchTime = new MouseOrTouchTime();

        public string TextTitle
        {
            set
            {
                Title = "Polozka: " + value;
            }
        }

        public double TouchTime
        {
            set
            {
                mouseOrTouchTime.Limit = TimeSpan.FromSeconds(value);
            }
        }


        public List<string> Polozky
        {
            set
            {
                changed = false;
                // The editing row gets a height of 80 in edit mode and 0 otherwise.
                GridHlavni.RowDefinitions[1].Height = new GridLength(modeEdit ? 80 : 0);

                polozky = value;
                listBoxItems.Items.Clear();
                listBoxItems.Items.Add("---");
                // Selection rule: a "!" entry takes the selection even if one is already set;
                // otherwise the first plain entry is selected. For ["a","!b"] the list is
                // "---","a","b" and "b" ends up selected.
                foreach (string polozka in value)
                {
                    if (polozka.StartsWith("!"))
                    {
                        listBoxItems.Items.Add(polozka.Substring(1));
                        listBoxItems.SelectedItem = polozka.Substring(1);
                    }
                    else
                    {
                        listBoxItems.Items.Add(polozka);
                        if (listBoxItems.SelectedItem == null)
                            listBoxItems.SelectedItem = polozka;
                    }
                }
                // With an empty list nothing is selected, so "---" at index 0 is selected instead;
                // that keeps SelectedIndex valid for ScrollIntoView.
                if (listBoxItems.SelectedItem == null)
                    listBoxItems.SelectedItem = "---";
                listBoxItems.ScrollIntoView(listBoxItems.Items[listBoxItems.SelectedIndex]);
                listBoxItems.Focus();
                ResultOK = false;
            }
        }

        /// <summary>
        /// Returns the selected text, which may be "---". When there is no selection the exception
        /// is caught and null is returned.
        /// </summary>
        public string Polozka
        {
            get
            {
                try
                {
                    return listBoxItems.SelectedItem.ToString();
                }
                catch { return null; }
            }
        }

        public bool ResultOK { get; set; }

        private void WindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up || e.Key == Key.Enter || e.Key == Key.Escape)
            {
                ProcessAction(e.Key);
                e.Handled = true;
            }
        }

        private void ListBoxItemsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            tbEditedItem.Text = listBoxItems.SelectedIndex >= 0 ? (string)listBoxItems.SelectedItem : "";
        }

        private void ListBoxItemsMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ProcessAction(Key.Return);
        }

        /// <summary>
        /// The close is cancelled and the window is hidden instead, so Close() in ProcessAction
        /// never disposes the dialog.
        /// </summary>
        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            listBoxItems.Focus();
            Hide();
            e.Cancel = true;
        }

        private void AddOnClick(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(tbEditedItem.Text))
            {
                // Inserting at the list box index puts the new text just after the selected option
                // in polozky; with "---" selected (index 0) it goes first. Reassigning Polozky
                // rebuilds the list and resets the selection.
                polozky.Insert(listBoxItems.SelectedIndex, tbEditedItem.Text);
                Polozky = polozky;
                tbEditedItem.Text = string.Empty;
                changed = true;
            }
            else
            {
                MessageBox.Show("Tuto možnost nelze přidat, musí obsahovat platný text!", "!!! Nesprávně zadaná možnost !!!");
            }
        }

        private void RemoveOnClick(object sender, RoutedEventArgs e)
        {
            if (listBoxItems.SelectedIndex > 0)
                if (MessageBox.Show("Skutečně chcete tuto možnost odstranit?", "!!! Pozor !!!", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // Index 0 is "---", so a selected list index of 3 removes polozky[2].
                    polozky.RemoveAt(listBoxItems.SelectedIndex - 1);
                    Polozky = polozky;
                    changed = true;
                }
        }

        private void ChangeOnClick(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(tbEditedItem.Text))
            {
                // Only the first entry matching the selected text, with or without the "!" marker,
                // is replaced, and the marker is kept. Changed is set even if no entry matched.
                for (int index = 0; index < polozky.Count; index++)
                    if (polozky[index] == (string)listBoxItems.SelectedValue || polozky[index] == "!" + (string)listBoxItems.SelectedValue)
                    {
                        polozky[index] = (polozky[index].StartsWith("!") ? "!" : "") + tbEditedItem.Text;
                        Polozky = polozky;
                        break;
                    }
                changed = true;
            }
            else
            {
                MessageBox.Show("Tuto možnost nelze upravit, musi obsahovat platný text!", "!!! Nestrávně zadaná možnost !!!");
            }
        }

        private void PreSelectOnClick(object sender, RoutedEventArgs e)
        {
            // TrimStart removes every leading "!", so no entry keeps a marker. Then only the first
            // entry equal to the selected text gets one, e.g. ["a","!b","c"] with "c" selected
            // becomes ["a","b","!c"]. With "---" selected no entry matches and none stays marked.
            // The list box is not rebuilt here.
            for (int item = 0; item < polozky.Count; item++)
            {
                if (polozky[item].StartsWith("!"))
                    polozky[item] = polozky[item].TrimStart(new char[] { '!' });
            }

            string polozka = (string)listBoxItems.SelectedItem;
            for (int item = 0; item < polozky.Count; item++)
            {
                if (polozky[item] == polozka)
                {
                    polozky[item] = "!" + polozky[item];
                    break;
                }
            }
            changed = true;
        }

        private void ButtonCancelOrOKClick(object sender, RoutedEventArgs e)
        {
            // Only the button named "bOK" confirms; any other button cancels.
            ProcessAction(((Button)sender).Name == "bOK" ? Key.Enter : Key.Escape);
        }

        /// <summary>
        /// Enter and Escape set ResultOK and hide the window. Down and Up move the selection one
        /// step and return without scrolling when they are already at the last or first item.
        /// </summary>
        public void ProcessAction(Key key)
        {
            if (key == Key.Enter)
            {
                ResultOK = true;
                Close();
            }
            else if (key == Key.Escape)
            {
                ResultOK = false;
                Close();
            }
            else if (key == Key.Down)
            {
                if (listBoxItems.SelectedIndex < listBoxItems.Items.Count - 1) listBoxItems.SelectedIndex++; else return;
            }
            else if (key == Key.Up)
            {
                if (listBoxItems.SelectedIndex > 0) listBoxItems.SelectedIndex--; else return;
            }
            listBoxItems.ScrollIntoView(listBoxItems.Items[listBoxItems.SelectedIndex]);
            listBoxItems.UpdateLayout();
        }

        private void ListBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void ListBoxPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void ListBoxPreviewTouchDown(object sender, TouchEventArgs e)
        {
            if (sender is ListBox)
                mouseOrTouchTime.SenderDownOrUp(sender, true, e);
        }

        private void ListBoxPreviewTouchUp(object sender, TouchEventArgs e)
        {
            if (sender is ListBox)
                mouseOrTouchTime.SenderDownOrUp(sender, false, e);
        }
    }
}
