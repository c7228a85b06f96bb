/*
 * Stores a batch of projected movies under one MovieProjectedType through
 * ProjectedMovies.AddMovies; IsReady is false for an empty batch.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject;

namespace Common.Persisters
{
    public class ProjectedMoviePersister : Persister
    {
        private readonly List<ProjectedMovie> _movies;
        private readonly MovieProjectedType _type;

        public ProjectedMoviePersister(MovieProjectedType type, IEnumerable<ProjectedMovie> movies)
        {
            _type = type;
            // Copied once at construction: a null sequence throws here, and later changes to the
            // source do not reach Persist.
            _movies = movies.ToList();
        }

        public override bool IsReady()
        {
            return _movies.Any();
        }

        public override void Persist()
        {
            MongoContext.Instance.ProjectedMovies.AddMovies(_type, _movies);
        }
    }
}
