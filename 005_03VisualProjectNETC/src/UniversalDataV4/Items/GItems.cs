/*
 * Holds a list of data values of one derived type and lets callers add items directly or create
 * them by name, find them by position or name, and export them as arrays. Every member reads or
 * writes the single protected list, so insertion order is the order that index lookups, name
 * searches and exported arrays follow.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace UniversalDataV4.Items
{
    using UniversalDataV4.Values;


    [Serializable]
    public class Items<T>
        where T : DataValueExtBase, new()
    {
        protected List<T> items = new List<T>();

        /// <summary>
        /// The getter copies into a new array. The setter clears the list first and then casts each
        /// element to T, so an element of another derived type throws InvalidCastException and
        /// leaves only the elements before it in the list.
        /// </summary>
        public DataValueExtBase[] AllBase
        {
            get { return items.ToArray(); }
            set {
                items.Clear();
                foreach (var item in value)
                {
                    items.Add((T)item);
                }
            }
        }

        public T[] All
        {
            get { return items.ToArray(); }
            set { items.Clear(); items.AddRange(value); }
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing: with Count 3, indexes 3 and -1
        /// both give null.
        /// </summary>
        public T this[int index]
        {
            get
            {
                if (index >= 0 && index < items.Count)
                    return items[index];
                else
                    return null;
            }
        }

        public T this[string name]
        {
            get { return Get(name); }
        }

        public T Add(T item)
        {
            items.Add(item);
            return item;
        }

        /// <summary>
        /// Builds the item through the new() constraint and sets its Name without checking for
        /// duplicates, so two items can share a name and Get returns the earlier one.
        /// </summary>
        public T Add(string name)
        {
            T item = new T();
            item.Name = name;

            items.Add(item);
            return item;
        }

        public void AddRange(T[] ts)
        {
            items.AddRange(ts);
        }

        public bool Remove(T item)
        {
            items.Remove(item);
            return true;
        }

        public bool Remove(int index)
        {
            try
            {
                items.RemoveAt(index);
            }
            catch
            {
            }
            return true;
        }

        public bool Remove(int index, int count)
        {
            try
            {
                items.RemoveRange(index, count);
            }
            catch
            {
            }
            return true;
        }

        public bool RemoveAll()
        {
            items.Clear();
            return true;
        }

        /// <summary>
        /// Scans in insertion order with ordinal string equality and stops at the first match,
        /// returning null when no item has that name.
        /// </summary>
        public T Get(string name)
        {
            T rs = null;
            foreach (T item in items)
            {
                if (item.Name == name)
                {
                    rs = item;
                    break;
                }
            }

            return rs;
        }

        /// <summary>
        /// Returns the existing item when one matches, otherwise appends a new one through
        /// Add(name), so repeated calls with one name yield the same instance.
        /// </summary>
        public T GetOrCreate(string name)
        {
            foreach (T item in items)
            {
                if (item.Name == name)
                    return item;
            }

            return Add(name);
        }

        /// <summary>
        /// ToArray forces the Cast, so any item that is not a U throws InvalidCastException here
        /// rather than later.
        /// </summary>
        public U[] GetAllValueAs<U>()
        {
            return items.Cast<U>().ToArray();
        }

        public int Count
        {
            get { return items.Count; }
        }
    }
}
