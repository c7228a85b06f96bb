/*
 * Looks up Person records through the shared Mongo context, either in bulk by URL or singly by
 * link.
 */
using Common.Datas;
using Common.SharedObject.Persons;
using System;
using System.Collections.Generic;
using Evrifen.Service.Utilities;

namespace Common.Providers.Persons
{
    public class PersonsProvider : IPersonsProvider
    {
        public List<Person> GetPersons(ICollection<string> urls)
        {
            // A null collection throws; an empty one is passed on.
            if (urls == null)
                throw new ArgumentNullException(nameof(urls));
            return MongoContext.Instance.PersonFactory.GetPersonsByUrls(urls);
        }

        public Person GetPersonByLink(string link)
        {
            // A null or empty link returns null without querying.
            if (!link.IsNullOrEmpty())
            {
                return MongoContext.Instance.PersonFactory.GetPersonByUrl(link);
            }
            return null;
        }
    }
}
