/*
 * Collection of suggestable movies whose filters, by category, tag, link predicate or favored
 * actors, each return a new repository so they can be chained; it also looks movies up by link,
 * groups tags into a string-to-int map and replaces an entry by index.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using System;
using System.Collections.Generic;

namespace Common.Suggestions.Movies
{
    public interface IMoviesRepository
    {
        /// <summary>
        /// Items has a setter, so callers can swap the whole backing list.
        /// </summary>
        List<IMovieSuggestable> Items { get; set; }

        bool HasMovie(string link);

        IMoviesRepository GetMoviesWithThisCategories(Func<List<string>, bool> predicat);

        IMoviesRepository GetMoviesWithThisTags(Func<List<string>, bool> predicat);

        IMovieSuggestable GetMovie(string url);

        IMoviesRepository GetMovies(Func<string, bool> predicat);

        Dictionary<string, int> GetTagsGroupedByMovies();

        IMoviesRepository GetFavoritesMoviesByActors(IEnumerable<IActorLiked> actors);

        void ReplaceMovie(int index, IMovieSuggestable movieSuggestable);
    }
}
