using Common.Repository;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using System;
using System.Collections.Generic;

namespace Common.Providers.Movies
{

    /// <summary>
    /// Provide the movies released during the last two months, ordered by seance number
    /// </summary>
    public class MoviesAlwaysProjectedProvider : IMoviesScheduledProvider
    {

        private readonly IMoviesByFilterProvider _moviesByFilterProvider;

        public MoviesAlwaysProjectedProvider()
        {
            _moviesByFilterProvider = new MoviesByFilterProvider();
        }

        /// <summary>
        /// get result
        /// </summary>
        /// <returns></returns>
        public List<Cinema> GetMovies()
        {
            return _moviesByFilterProvider.GetList(null, null, DateTime.Now.AddMonths(-2), DateTime.Now, null, null, MoviesSorterType.OrderByDescendingSeanceNumber, 0, 200);
        }
    }
}
