/*
 * Contract fetching Person objects, several from a collection of urls or one by link.
 */
using System.Collections.Generic;
using Common.SharedObject.Persons;

namespace Common.Providers.Persons
{
    public interface IPersonsProvider
    {
        List<Person> GetPersons(ICollection<string> urls);
		Person GetPersonByLink(string link);
	}
}
