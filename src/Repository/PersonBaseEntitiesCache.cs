using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.PersonBases;

namespace Common.Repository
{
    /// <summary>The persons of the Person collection in their short form, held in memory for the searches by name.</summary>
    public class PersonBaseEntitiesCache : EntitiesCache<PersonBase>
    {
        private static readonly Lazy<PersonBaseEntitiesCache> Lazy =
            new Lazy<PersonBaseEntitiesCache>(() => new PersonBaseEntitiesCache());

        public static PersonBaseEntitiesCache Instance => Lazy.Value;

        private PersonBaseEntitiesCache() : base(MongoContext.Instance.PersonBaseFactory.GetPersonsBase())
        {
        }

        /// <summary>The persons whose full name holds <paramref name="query"/>, whatever the case.</summary>
        public List<PersonBase> GetPersonsbyName(string query)
        {
            var name = query.ToLower().Trim();
            return this.Where(a => !string.IsNullOrEmpty(a.FullName) && a.FullName.ToLower().Contains(name)).ToList();
        }
    }
}
