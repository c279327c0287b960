/*
 * Adds name-based helpers to the generic item list. Add creates a T with the given name and
 * appends it without checking for duplicates. Get returns the first item with that name, and
 * GetOrCreate uses Get first so that a missing name is added once.
 */
using UniversalDataV3.Values;

namespace UniversalDataV3.Items
{
    //-------------------------------------------------------------------------------------
    /// <summary>
    /// Trida polozek rozsirena
    /// </summary>
    public class ItemsExt : Items<DataValueExtBase>
    {
        public T Add<T>(string name) where T : DataValueExtBase, new()
        {
            T dataValueIn = new T();
            dataValueIn.Name = name;

            items.Add(dataValueIn);

            return dataValueIn;
        }

        public T Get<T>(string name) where T : DataValueExtBase, new()
        {
            foreach (DataValueExtBase dataValue in items)
            {
                // Only the first match counts; if it is not a T, the cast throws
                // InvalidCastException instead of returning null.
                if (dataValue.Name == name) return (T)dataValue;
            }

            return default(T);
        }

        public T GetOrCreate<T>(string name) where T : DataValueExtBase, new()
        {
            T dataValue = Get<T>(name);
            if (dataValue == null)
            {
                dataValue = Add<T>(name);
            }

            return dataValue;
        }
    }
}
