/*
 * Keeps projected movies grouped by MovieProjectedType. AddMovies replaces a type's whole set by
 * deleting its documents one by one and then inserting the new list.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using MoreLinq;

namespace Common.Datas.CollectionFactories
{
    public class ProjectedMovieCollectionFactory : CollectionFactory<ProjectedMovie>
    {
        public ProjectedMovieCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// Paging applies only when neither start nor offset is -1; e.g. start 0 with offset -1
        /// returns every movie of the type.
        /// </summary>
        public List<ProjectedMovie> GetMovies(MovieProjectedType type, int start = -1, int offset = -1)
        {
            var movies = GetCollectionQuery().Where(a => a.Type == type);
            return start == -1 || offset == -1 ? movies.ToList() : movies.Skip(start).Take(offset).ToList();
        }

        public int GetTotalMoviesProjected(MovieProjectedType type)
        {
            return GetCollectionQuery().Count(a => a.Type == type);
        }

        public IEnumerable<string> GetLinkMovies(MovieProjectedType type, int start = -1, int offset = -1)
        {
            // An empty collection short-circuits to an empty list.
            return GetCollectionQuery().Any() ? GetMovies(type, start, offset).Select(a => a.Link).ToList() : new List<string>();
        }

        public void AddMovies(MovieProjectedType type, List<ProjectedMovie> list)
        {
            // Loads the whole collection and deletes each document of the type by Id before
            // inserting; other types are left untouched.
            GetItems().Where(a => a.Type == type).ForEach(RemoveElement);
            list.ForEach(Add);
        }

        public void RemoveElement(ProjectedMovie element)
        {
            Db.GetCollection<ProjectedMovie>(CollectionName).DeleteOneAsync(Builders<ProjectedMovie>.Filter.Eq(s => s.Id, element.Id)).Wait();
        }
    }
}
