using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    /// <summary>
    /// Provide movies for film listing
    /// </summary>
    public class MoviesProvider : IMoviesProvider
    {
        /// <summary>
        /// return a movie which has the url link
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public Cinema GetMovieByUrl(string url)
        {
            return MongoContext.Instance.CinemaFactory.GetCinemaByUrl(url);
        }

        /// <summary>
        /// return a movie which has the id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Cinema GetMovieById(string id)
        {
            return MongoContext.Instance.CinemaFactory.GetCinemaById(id);
        }

        /// <summary>
        /// return movies by urls from cache
        /// </summary>
        /// <param name="urls"></param>
        /// <returns></returns>
        public List<Cinema> GetMoviesByUrlsFromCache(List<string> urls)
        {
            return MongoContext.Instance.CinemaFactory.GetMovieFromCacheByUrls(urls);
        }

        /// <summary>
        /// return list of movie by urls
        /// </summary>
        /// <param name="urls"></param>
        /// <returns></returns>
        public List<Cinema> GetMoviesByUrls(List<string> urls)
        {
            return MongoContext.Instance.CinemaFactory.GetMovieByUrls(urls);
        }

        /// <summary>
        /// Get movies ordered by release date
        /// </summary>
        /// <param name="start"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<Cinema> GetMovies(int start, int offset)
        {
            return MongoContext
                    .Instance
                    .CinemaFactory
                    .GetCollectionQuery()
                    .OrderByDescending(a=>a.ReleaseDate)
                    .Skip(start)
                    .Take(offset)
                    .ToList();
        }

        /// <summary>
        /// Get movies by Ids
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<Cinema> GetMoviesByIds(IEnumerable<string> ids)
        {
            return MongoContext
                    .Instance
                    .CinemaFactory
                    .GetCinemasByIds(ids)
                    .ToList();
        }

        /// <summary>
        /// Get movies by categories
        /// </summary>
        /// <param name="categories"></param>
        /// <param name="start"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<Cinema> GetMoviesByCategories(List<string> categories, int start, int offset)
        {
            return MongoContext
                    .Instance
                    .CinemaFactory
                    .GetCinemaByCategory(categories)
                    .OrderByDescending(a => a.ReleaseDate)
                    .Skip(start)
                    .Take(offset)
                    .ToList();
        }

        /// <summary>
        /// Get movies by tags
        /// </summary>
        /// <param name="tags"></param>
        /// <param name="start"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public List<Cinema> GetMoviesByTags(List<string> tags, int start, int offset)
        {
            return MongoContext
                .Instance
                .CinemaFactory
                .GetCinemaByTags(tags)
                .OrderByDescending(a=>a.ReleaseDate)
                .Skip(start)
                .Take(offset)
                .ToList();
        }
    }
}
