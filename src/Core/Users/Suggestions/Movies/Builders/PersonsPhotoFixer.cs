/*
 * Fills in missing photos on person objects by looking up their counterparts through the persons
 * provider and copying the photo across; the passed objects are changed in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Providers.Persons;
using Common.SharedObject.PersonBases;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class PersonsPhotoFixer : IPersonsPhotoFixer
    {
        private readonly IPersonsProvider _personsProvider;

        public PersonsPhotoFixer()
        {
            _personsProvider = UnityContainerCommon.GetContainer().Resolve<IPersonsProvider>();
        }

        public void Fix(IEnumerable<PersonBase> persons)
        {
            if (persons == null)
            {
                throw new ArgumentNullException(nameof(persons));
            }

            // Only persons whose Photo is null or empty are considered, and the links of all of
            // them are fetched in a single provider call.
            var personWithoutPhoto = persons.Where(a => a.Photo.IsNullOrEmpty()).AsQueryable();
            var linkedPersons = _personsProvider.GetPersons(personWithoutPhoto.Select(a => a.Link).ToList());

            foreach (var person in personWithoutPhoto)
            {
                // Matching uses GetLink on both sides; a person with no match keeps its empty
                // photo.
                var linkedPerson = linkedPersons.FirstOrDefault(a => a.GetLink() == person.GetLink());
                if (linkedPerson != null)
                {
                    person.Photo = linkedPerson.Photo;
                }
            }
        }
    }
}
