/*
 * Adds generic helpers to a list of DataValueExtBase values: create a value of type T with a name,
 * find the first value with a name, or find it and create it when missing.
 */
using UniversalDataV4.Constants;
using UniversalDataV4.Values;

using UniversalDataV4.ValuesInfos;

namespace UniversalDataV4.Items
{
    public class ItemsExt : Items<DataValueExtBase>
    {
        /// <summary>
        /// Does not check for an existing name, so two values can share a name; Get then finds only
        /// the first one.
        /// </summary>
        public T Add<T>(string name) where T : DataValueExtBase, new()
        {
            T item = new T();
            item.Name = name;
            items.Add(item);
            return item;
        }
        /// <summary>
        /// Scans the values in order and casts the first match to T. A match of another type throws
        /// InvalidCastException; no match gives null.
        /// </summary>
        public T Get<T>(string name) where T : DataValueExtBase, new()
        {
            foreach (DataValueExtBase item in items)
            {
                if (item.Name == name)
                {
                    return (T)item;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Returns the existing value when the name is present, otherwise adds a new one, so
        /// repeated calls give the same object.
        /// </summary>
        public T GetOrCreate<T>(string name) where T : DataValueExtBase, new()
        {
            T item = Get<T>(name);
            if (item == null)
            {
                item = Add<T>(name);
            }
            return item;
        }
    }
}
