using System;
using System.Collections.Generic;
using System.Linq;

namespace BaseCSharp.LocalCache
{
    /// <summary>
    /// A list shared between the window and background tasks; readers get a copy.
    /// </summary>
    public class PoolListBase<T>
    {
        private readonly List<T> items = new List<T>();

        public void Add(T item)
        {
            lock (items) items.Add(item);
        }

        public void Clear()
        {
            lock (items) items.Clear();
        }

        public List<T> GetList()
        {
            lock (items) return new List<T>(items);
        }

        public T GetItem(Func<T, bool> match)
        {
            lock (items) return items.FirstOrDefault(match);
        }
    }
}
