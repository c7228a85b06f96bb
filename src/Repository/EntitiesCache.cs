using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;

namespace Common.Repository
{
    /// <summary>The items of a collection, held in memory for the readers that scan them all;
    /// the library's writes to that collection keep it up to date.</summary>
    public abstract class EntitiesCache<T> : IEnumerable<T> where T : Data
    {
        private readonly List<T> _items;

        protected EntitiesCache(List<T> items)
        {
            _items = items;
        }

        public int Count
        {
            get { lock (_items) return _items.Count; }
        }

        /// <summary>Replaces the cached item of the same id, or adds it when the cache does not hold it yet.</summary>
        public void UpdateItem(T item)
        {
            lock (_items)
            {
                var index = _items.FindIndex(a => a.Id == item.Id);
                if (index < 0) _items.Add(item);
                else _items[index] = item;
            }
        }

        public void RemoveItem(string id)
        {
            lock (_items) _items.RemoveAll(a => a.Id == id);
        }

        public IEnumerator<T> GetEnumerator()
        {
            lock (_items) return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
