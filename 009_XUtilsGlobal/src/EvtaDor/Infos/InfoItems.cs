/*
 * Defines display-style flags and a generic key/value container that a consumer walks one entry at
 * a time through NextInfoItem, with a change event for rebinding.
 */
namespace EvtaDor.Infos
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.ComponentModel;

    public class InfoItemsConst
    {
        /// <summary>
        /// Values are separate bits so styles combine with |, as in Lines | Center | Colon.
        /// </summary>
        public enum EnumShowType
        {
            Lines   = 0x0002,

            Tablet  = 0x0004,

            Left    = 0x0100,

            Center  = 0x0200,

            Equivalent = 0x00010000,

            Colon   = 0x00020000,

            NoKey   = 0x01000000,
        }
    }

    public class InfoItems<T, U>:
        IInfoItems, INotifyPropertyChanged
    {
        private Dictionary<T, U> items = new Dictionary<T, U>();

        /// <summary>
        /// A single cursor per instance, so only one walk through NextInfoItem can be in progress
        /// at a time.
        /// </summary>
        private int index;

        public string Header
        {
            get;
            set;
        }

        public InfoItemsConst.EnumShowType ShowType 
        {
            get;
            set;
        }

        /// <summary>
        /// Pass first = true to restart at entry 0, then false to advance; returns NoMore past the
        /// end, and InValid when a null key or value makes ToString throw.
        /// </summary>
        public EnumItemState NextInfoItem(ref string key, ref string value, bool first)
        {
            // 1.
            if (first) { index = 0; } else { index++; }
            if (index >= items.Keys.Count) { return EnumItemState.NoMore; }
            // ElementAt enumerates the dictionary from the start on every step.
            KeyValuePair<T, U> pair = items.ElementAt(index);

            // B.
            try
            {
                key = pair.Key.ToString();
                value = pair.Value.ToString();
            }
            catch
            {
                return EnumItemState.InValid;
            }

            // A '_' prefix hides the key, so "_Name" yields an empty key and the value alone.
            if (!string.IsNullOrWhiteSpace(key) && key.StartsWith("_"))
            {
                key = string.Empty;
            }
            return EnumItemState.Valid;
        }

        public Dictionary<T, U> Items
        {
            get
            {
                return this.items;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged()
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("Values"));
            }
        }
    }
}
