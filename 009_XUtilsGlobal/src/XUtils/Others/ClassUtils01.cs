using System;
using System.Collections.Generic;
using System.Linq;

namespace XUtils.Others
{
    public static class ClassUtils01
    {
        // index-th object of type T in the list, throws when there is none
        public static T GetClassFromList<T>(List<object> objs, int index)
        {
            T[] items = objs.OfType<T>().ToArray();
            if (index < 0 || index >= items.Length) { throw new ArgumentException("No " + typeof(T).Name + " [" + index + "] in the list"); }
            return items[index];
        }
    }
}
