using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Repository
{
    /// <summary>The movies of the Cinema collection, held in memory for the readers that scan them all.</summary>
    public class CinemaEntitiesCache : IEnumerable<Cinema>
    {
        private static readonly Lazy<CinemaEntitiesCache> Lazy =
            new Lazy<CinemaEntitiesCache>(() => new CinemaEntitiesCache());

        private readonly List<Cinema> _items;

        public static CinemaEntitiesCache Instance => Lazy.Value;

        private CinemaEntitiesCache()
        {
            _items = MongoContext.Instance.CinemaFactory.GetItems();
        }

        public int Count
        {
            get { lock (_items) return _items.Count; }
        }

        /// <summary>Replaces the cached movie of the same id, or adds it when the cache does not hold it yet.</summary>
        public void UpdateItem(Cinema cinema)
        {
            lock (_items)
            {
                var index = _items.FindIndex(a => a.Id == cinema.Id);
                if (index < 0) _items.Add(cinema);
                else _items[index] = cinema;
            }
        }

        public IEnumerator<Cinema> GetEnumerator()
        {
            lock (_items) return _items.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
