/*
 * Movie lookup contract: a single Cinema by url or id, lists by urls, ids, tags or categories, and
 * paged listing by start and offset.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
	public interface IMoviesProvider
	{
		Cinema GetMovieByUrl(string url);
		Cinema GetMovieById(string id);
        /// <summary>
        /// GetMoviesByUrlsFromCache and GetMoviesByUrls share one signature and differ only by name
        /// in this contract.
        /// </summary>
        List<Cinema> GetMoviesByUrlsFromCache(List<string> urls);
        List<Cinema> GetMoviesByUrls(List<string> urls);
        List<Cinema> GetMovies(int start, int offset);
        List<Cinema> GetMoviesByIds(IEnumerable<string> ids);
        List<Cinema> GetMoviesByTags(List<string> tags, int start, int offset);
        List<Cinema> GetMoviesByCategories(List<string> categories, int start, int offset);
    }
}
