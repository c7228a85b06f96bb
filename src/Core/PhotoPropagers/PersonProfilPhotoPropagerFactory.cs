/*
 * Creates a fresh PersonProfilPhotoPropager for each call, bound to the given user identifiers and
 * movies.
 */
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.Core.PhotoPropagers
{
    public class PersonProfilPhotoPropagerFactory : IPersonProfilPhotoPropagerFactory
    {
        public IPersonProfilPhotoPropager GetPersonProfilPhotoPropager(List<string> users, List<Cinema> movies)
        {
            return new PersonProfilPhotoPropager(users, movies);
        }
    }
}
