/*
 * Fills WPF ComboBoxes with enum members and reads them back. EnumComboBox<T> pairs a member with
 * its display text, and the ComboBox shows that text through ToString. Enum02<T> labels members
 * through a translation delegate keyed by a prefix, or the ComboBox name, plus the member name. It
 * fills either ItemsSource or Items, then selects or reads the current member. EnumComboToFromBox
 * instead labels members by their Description attribute, works only through Items, and drops
 * members without the attribute. Each set casts items to its own type, so a box must be read with
 * the same set that filled it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using XUtils.Controls;
using XUtils.Delegates;
using XUtils.Enums;

namespace EvtaDor.Enum
{
    public class EnumComboBox<T>
    {

        #region Variables 

        /// <summary>
        /// The enum member this item stands for.
        /// </summary>
        public T t;
        /// <summary>
        /// Starts empty rather than null, so ToString and the sort below never see null unless a
        /// caller sets it.
        /// </summary>
        public string text = string.Empty;

        /// <summary>
        /// The ComboBox displays items through ToString, so this text is what the user sees.
        /// </summary>
        public override string ToString()
        {
            return text;
        }

        #endregion Variables


    }

    public class Enum02<T>
    {

        #region Functions

        /// <summary>
        /// Returns one item per member, labelled by the delegate on prefix plus member name; for
        /// example, prefix "Color" and member Red give delegat("ColorRed"). Unlike the ComboBox
        /// overload, members starting with "_" are kept, and the delegate is always called.
        /// </summary>
        public static EnumComboBox<T>[] ToComboBox(string prefix, DelegatesUniversal.DelegateUniversalStringToString delegat)
        {
            Type type = typeof(T);
            if (!type.IsEnum) { throw new ArgumentException("Type '" + type.Name + "' is not an enum"); }

            List<EnumComboBox<T>> list = new List<EnumComboBox<T>>();

            foreach (T m in Enum01.GetEnumValues<T>())
            {
                list.Add(new EnumComboBox<T>() { t = m, text = delegat(prefix + m.ToString()) });
            }

            return list.ToArray();

        }


        // Select value in comboBox
        public static void SelectComboBox(ComboBox comboBox, T t)
        {

            // Assumes ItemsSource holds the EnumComboBox<T> array that ToComboBox assigns.
            EnumComboBox<T>[] a = (EnumComboBox<T>[])comboBox.ItemsSource;

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i].t.Equals(t))
                {
                    comboBox.SelectedIndex = i; return;
                }
            }
            // When t is not among the items, the first item is selected instead of none.
            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }


        // Put enums to comboBox, with specific translation to language
        public static void ToComboBox(ComboBox comboBox, T t, DelegatesUniversal.DelegateUniversalStringToString delegat, bool sort = false)
        {
            // Takes every member except names starting with "_". Each label comes from the
            // delegate on the ComboBox name plus the member name, or is the bare name when no
            // delegate is given.
            List<EnumComboBox<T>> list = new List<EnumComboBox<T>>();

            foreach (object value in System.Enum.GetValues(typeof(T)))
            {
                if (value.ToString().StartsWith("_")) { continue; }

                list.Add(new EnumComboBox<T>()
                {
                    t = (T)value,
                    text = delegat == null ? value.ToString() : delegat.Invoke(comboBox.Name + value.ToString()),
                });
            }

            EnumComboBox<T>[] list2 = list.ToArray();
            // The optional sort orders by display text with string.CompareTo, so the order follows
            // the translated labels, not the enum values.
            if (sort) { Array.Sort(list2, delegate (EnumComboBox<T> x, EnumComboBox<T> y) { return x.text.CompareTo(y.text); }); }

            // Replaces any earlier list. SelectComboBox then finds t by index in this possibly
            // sorted array, which matches the displayed order.
            comboBox.ItemsSource = list2;

            SelectComboBox(comboBox, t);

        }



        // Put items to comboBox
        public static void ToComboBoxAdd(ComboBox comboBox, T t, DelegatesUniversal.DelegateUniversalStringToString delegat)
        {
            // Adds through Items rather than ItemsSource. WPF throws if Items is changed while
            // ItemsSource is set, and SelectComboBox reads only ItemsSource.
            comboBox.Items.Add(new EnumComboBox<T>()
            {
                t = t,
                text = delegat == null ? t.ToString() : delegat.Invoke(comboBox.Name + t.ToString()),
            });
        }


        // Get enum from comboBox
        public static T FromComboBox(ComboBox comboBox)
        {

            // No selection, or an item of another type, yields default(T) instead of an exception.
            try { return ((EnumComboBox<T>)comboBox.SelectedItem).t; }
            catch { return default(T); }

        }


        #endregion Functions


    }

    /// <summary>
    /// ComboBox helpers keyed on the Description attribute; each item keeps both the member and its
    /// attribute.
    /// </summary>
    public class EnumComboToFromBox
    {
        public class DataItem<T>
        {

            public T value;
            public DescriptionAttribute da;

            public override string ToString()
            {
                // Shows Name, plus " (Description)" when a description is set; for example, Name
                // "Red" with Description "dark" gives "Red (dark)".
                return (da != null ? da.Name : "---") + (!string.IsNullOrWhiteSpace(da.Description) ? " (" + da.Description + ")" : "");
            }
        }


        public static void To<T>(ComboBox comboBox, T valueActual)
        {
            // Clears Items first, so repeated calls rebuild the list instead of appending to it.
            comboBox.Items.Clear();

            foreach (T m in Enum01.GetEnumValues<T>())
            {

                DataItem<T> data = new DataItem<T>();
                data.da = AttributesUtils.GetDescriptionAttribute(m);

                // Members with no Description attribute are left out of the list.
                if (data.da != null)
                {

                    data.value = m;
                    comboBox.Items.Add(data);

                    // The current value is marked by setting the ComboBox Text to the item's
                    // label, not by setting SelectedItem.
                    if (valueActual.Equals(m)) { comboBox.Text = data.ToString(); }
                }
            }

        }

        public static void Add<T>(ComboBox comboBox, T valueAdd)
        {

            DataItem<T> data = new DataItem<T>();
            data.da = AttributesUtils.GetDescriptionAttribute(valueAdd);

            if (data.da != null)
            {

                data.value = valueAdd;
                comboBox.Items.Add(data);
            }

        }


        public static bool Set<T>(ComboBox comboBox, T valueSet)
        {

            // The foreach casts every item to DataItem<T>, so Items must hold only those.
            foreach (DataItem<T> data in comboBox.Items)
            {
                if (data.value.Equals(valueSet))
                {
                    comboBox.SelectedItem = data;
                    return true;
                }

            }
            // Returns false and leaves the selection unchanged when no item holds valueSet.
            return false;

        }

        public static T From<T>(ComboBox comboBox)
        {

            DataItem<T> data = (DataItem<T>)comboBox.SelectedItem;
            if (data != null) { return data.value; }

            // No selection returns default(T).
            return default(T);
        }
    }



}
