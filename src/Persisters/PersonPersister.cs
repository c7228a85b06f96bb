/*
 * Saves one person through PersonFactory on the shared MongoContext. It adds the person when
 * Utility.IsNullOrEmpty finds the Id null or empty, and updates it otherwise; IsReady only checks
 * that the person is not null.
 */
using Common.Datas;
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;

namespace Common.Persisters
{
    public class PersonPersister : Persister
    {
        private readonly Person _person;
        public PersonPersister(Person person)
        {
            _person = person;
        }

        public override bool IsReady()
        {
            return _person != null;
        }

        public override void Persist()
        {
            // Reads Id with no null check on the person, so it depends on IsReady having returned
            // true.
            if (Utility.IsNullOrEmpty(_person.Id))
            {
                MongoContext.Instance.PersonFactory.AddPerson(_person);
            }
            else
            {
                MongoContext.Instance.PersonFactory.Update(_person);
            }
        }
    }
}
