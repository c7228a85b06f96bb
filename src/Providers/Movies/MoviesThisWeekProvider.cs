/*
 * Fetches the links of movies marked ThisWeek from the projected-movies collection and resolves
 * them to Cinema objects through the cinema cache.
 */
using Common.Datas;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using System.Collections.Generic;

namespace Common.Providers.Movies
{
    public class MoviesThisWeekProvider : IMoviesScheduledProvider
    {
        public List<Cinema> GetMovies()
        {
            var movieLinks = MongoContext.Instance.ProjectedMovies.GetLinkMovies(MovieProjectedType.ThisWeek, -1, -1);
            return MongoContext.Instance.CinemaFactory.GetMovieFromCacheByUrls(movieLinks);
        }
    }
}
