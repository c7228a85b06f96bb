/*
 * Stores and queries full Person documents, using Link as the key for adding, and keeps the
 * in-memory PersonBaseEntitiesCache in step with every write. Adds, replaces and deletes each
 * touch the cache only after the database call has completed. Reads go through the collection's
 * queryable: some filter in the database, and others finish their filtering and paging in memory.
 */
using Common.SharedObject.PersonBases;
using System.Linq;
using System.Collections.Generic;
using MongoDB.Driver;
using Common.SharedObject.Persons;
using Common.Repository;

namespace Common.Datas.CollectionFactories.Persons
{
    public class PersonCollectionFactory : CollectionFactory<Person>
    {
        public PersonCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// Upsert by link: when a person with the same Link exists, its Id is copied over so Update
        /// replaces that document. Update refreshes the cache itself, which is why this path
        /// returns early.
        /// </summary>
        public void AddPerson(Person person)
        {
            var stored = GetPersonByUrl(person.Link);
            if (stored != null)
            {
                person.Id = stored.Id;
                Update(person);
                return;
            }

            Add(person);
            PersonBaseEntitiesCache.Instance.UpdateItem(new PersonBaseFactory().Create(person));
        }

        public Person GetPersonByUrl(string link)
        {
            // SingleOrDefault throws if more than one stored person shares the link, so links are
            // treated as unique.
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public List<Person> GetPersonsByUrls(IEnumerable<string> links)
        {
            return GetCollectionQuery().Where(a => links.Contains(a.Link)).ToList();
        }

        public Person GetPersonByName(string name)
        {
            // The comparison ignores case, and only the search name is trimmed, so " Tom Hanks "
            // finds "tom hanks" but a stored name with extra spaces is not matched.
            return GetCollectionQuery().FirstOrDefault(a => a.FullName.ToLower() == name.ToLower().Trim());
        }

        public List<Person> GetPersonsByNames(List<string> names)
        {
            // This is an exact, case-sensitive name match, unlike GetPersonByName.
            return GetItems().Where(a => names.Any(b => a.FullName == b)).ToList();
        }

        public List<Person> GetPersons(int start, int offset)
        {
            // start is the number of people skipped and offset the number taken, so start 20 and
            // offset 10 returns the 21st to 30th.
            return GetCollectionQuery().Skip(start).Take(offset).ToList();
        }

        public List<Person> GetPersonsWithoutPhoto(int start, int offset)
        {
            // Only the Photo test runs in the database. After ToList, the filmography filter, the
            // ordering by most films and the paging all run in memory.
            return GetCollectionQuery().Where(a => a.Photo == null).ToList()
                                       .Where(a => a.Filmography != null)
                                       .OrderByDescending(a => a.Filmography.Count)
                                       .Skip(start)
                                       .Take(offset)
                                       .ToList();
        }

        public List<PersonBase> GetPersonBases()
        {
            return PersonBaseEntitiesCache.Instance.ToList();
        }

        public void Update(Person person)
        {
            // The local time is stamped on every replace, including replaces made through
            // AddPerson.
            person.ParsedDate = System.DateTime.Now;
            var filter = Builders<Person>.Filter.Eq(s => s.Id, person.Id);
            // The whole stored document is replaced by the one with the same Id. The cache is
            // updated afterwards either way.
            Db.GetCollection<Person>(CollectionName).ReplaceOneAsync(filter, person).Wait();
            PersonBaseEntitiesCache.Instance.UpdateItem(new PersonBaseFactory().Create(person));
        }

        public void Delete(Person person)
        {
            Db.GetCollection<Person>(CollectionName).DeleteOneAsync(Builders<Person>.Filter.Eq(s => s.Id, person.Id)).Wait();
            // The cache entry is dropped by Id once the delete has completed.
            PersonBaseEntitiesCache.Instance.RemoveItem(person.Id);
        }
    }
}
