using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.PersonBases;

namespace Common.Repository
{
    /// <summary>The persons of the Person collection in their short form, held in memory for the searches by name.</summary>
    public class PersonBaseEntitiesCache : IEnumerable<PersonBase>
    {
        private static readonly Lazy<PersonBaseEntitiesCache> Lazy =
            new Lazy<PersonBaseEntitiesCache>(() => new PersonBaseEntitiesCache());

        private readonly List<PersonBase> _items;

        public static PersonBaseEntitiesCache Instance => Lazy.Value;

        private PersonBaseEntitiesCache()
        {
            _items = MongoContext.Instance.PersonBaseFactory.GetPersonsBase();
        }

        /// <summary>The persons whose full name holds <paramref name="query"/>, whatever the case.</summary>
        public List<PersonBase> GetPersonsbyName(string query)
        {
            var name = query.ToLower().Trim();
            return this.Where(a => !string.IsNullOrEmpty(a.FullName) && a.FullName.ToLower().Contains(name)).ToList();
        }

        public IEnumerator<PersonBase> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
