using System;
using System.Collections.Generic;

namespace EvtaDor.Collections
{
    /// <summary>
    /// Draws the items of Source without repetition (in random order or in the order of Source), Reload starts again
    /// </summary>
    public class RandomCollection<T>
    {
        private static readonly Random random = new Random();

        private readonly bool randomOrder;
        private readonly List<T> rest = new List<T>();
        private List<T> source = new List<T>();

        public RandomCollection(bool randomOrder)
        {
            this.randomOrder = randomOrder;
        }

        public List<T> Source
        {
            get { return source; }
            set
            {
                source = value ?? new List<T>();
                Reload();
            }
        }

        public bool HasNext
        {
            get { return rest.Count > 0; }
        }

        public void Reload()
        {
            rest.Clear();
            rest.AddRange(source);
        }

        /// <summary>
        /// Next item, default when all items are drawn
        /// </summary>
        public T Next()
        {
            if (rest.Count == 0)
                return default(T);

            int index = 0;
            if (randomOrder)
            {
                lock (random)
                    index = random.Next(rest.Count);
            }
            T item = rest[index];
            rest.RemoveAt(index);
            return item;
        }
    }
}
