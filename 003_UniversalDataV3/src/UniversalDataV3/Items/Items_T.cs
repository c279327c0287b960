/*
 * Holds an ordered list of value objects of one type T, kept in the protected list that every
 * member reads or changes. Name lookups scan from the start and return the first match.
 * GetOrCreate appends a new named T when no name matches, and nothing keeps names unique.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniversalDataV3.Values;



namespace UniversalDataV3.Items
{
    public class Items<T> where T : DataValueExtBase, new()
    {
        public DataValueExtBase[] AllBase
        {
            // Returns a new array on each call, so changing the array leaves the collection
            // unchanged.
            get { return items.Cast<DataValueExtBase>().ToArray(); }
            set 
            {
                // Clears first, then casts each element to T; an element of another type throws
                // InvalidCastException and leaves only the items added before it.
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
        public T this[int index]
        {
            get
            {
                // An index at or past Count yields null instead of throwing; a negative index
                // still reaches the list and throws.
                if (index < items.Count) return items[index];
                return null;
            }
        }

        public T this[string name]
        {
            get
            {
                return this.Get(name);
            }
        }

        public T Add(T item)
        {
            items.Add(item);
            return item;
        }

        public T Add(string name)
        {
            T d = new T();
            d.Name = name;
            items.Add(d);
            return d;
        }

        public void AddRange(T[] ts)
        {
            items.AddRange(ts);
        }

        public bool Remove(T item)
        {
            // Returns true whether or not the item was present.
            items.Remove(item);
            return true;
        }

        public bool Remove(int index)
        {
            // An out-of-range index is swallowed, the list stays unchanged and true is still
            // returned.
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

        public T Get(string name)
        {
            foreach (var it in items)
            {
                if (it.Name == name) return it;
            }
            return null;
        }

        public T GetOrCreate(string name)
        {
            foreach (var it in items)
            {
                if (it.Name == name) return it;
            }

            return this.Add(name);
        }


        public U[] GetAllValueAs<U>()
        {
            return items.Cast<U>().ToArray();
        }

        public int Count
        {
            get { return items.Count; }
        }



        protected List<T> items = new List<T>();



    }
    
}
