/*
 * Builds per-user movie lists: each public method loads the user by identifier, selects the user's
 * MovieLiked entries by one criterion, and passes them to GetList. GetList resolves the entries to
 * cached Cinema objects, pairs each movie with its entry, and pages the result. Each tuple holds
 * the movie link, the user's entry and the movie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Providers.Users;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Providers.Movies
{
    public class UserMoviesProvider : IUserMoviesProvider
    {
        private readonly IUserProvider _userProvider;
        private readonly IMoviesProvider _moviesProvider;

        public UserMoviesProvider(IUserProvider userProvider, IMoviesProvider moviesProvider)
        {
            _userProvider = userProvider;
            _moviesProvider = moviesProvider;
        }

        /// <summary>
        /// Get the favorites movies for the specified user
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetFavoritesMovies(string identifier, int start, int offset)
        {
            var user = _userProvider.GetUserByIdentifier(identifier);

            // The Any covers the whole status history, so an entry counts if
            // AlreadySeenAndMyFavorite ever appeared in it, not only as its latest status.
            var userMovies = user.Movies.Elements
                .Where(a => a.StatusHistoricalItems
                    .Any(b => b.Pattern == ElementLikedMovieType.AlreadySeenAndMyFavorite.ToString()))
                    .ToList();
            return GetList(userMovies, identifier, start, offset);
        }

        /// <summary>
        /// Get the movies to watch for the specified user
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetMoviesToWatch(string identifier, int start, int offset)
        {
            var user = _userProvider.GetUserByIdentifier(identifier);
            // Either must-see pattern anywhere in the status history selects the entry.
            var userMovies = user.Movies.Elements
                .Where(a => a.StatusHistoricalItems
                    .Any(b => b.Pattern == ElementLikedMovieType.MustToSee.ToString() || b.Pattern == ElementLikedMovieType.MustToSeeInTheater.ToString()))
                    .ToList();
            return GetList(userMovies, identifier, start, offset);
        }

        /// <summary>
        /// Get the notes for a specific user
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetNotedMovies(string identifier, int start, int offset)
        {
            var user = _userProvider.GetUserByIdentifier(identifier);
            var userMovies = user.Movies.Elements
                .Where(a => a.HasLocalNote()).ToList();
            return GetList(userMovies, identifier, start, offset);
        }


        /// <summary>
        /// Get the movies liked for the specified user with all information
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetLikedMovies(string identifier, int start, int offset)
        {
            var user = _userProvider.GetUserByIdentifier(identifier);
            // Entries with a null Likes list are skipped rather than treated as empty.
            var userMovies = user.Movies.Elements.Where(a => a.Likes != null && a.Likes.Any()).ToList();
            return GetList(userMovies, identifier, start, offset);
        }

        /// <summary>
        /// Get the movies commented for the specified user with all information
        /// </summary>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public IEnumerable<Tuple<string, MovieLiked, Cinema>> GetCommentedMovies(string identifier, int start, int offset)
        {
            var user = _userProvider.GetUserByIdentifier(identifier);
            // Entries with a null Comments list are skipped rather than treated as empty.
            var userMovies = user.Movies.Elements.Where(a => a.Comments != null && a.Comments.Any()).ToList();
            return GetList(userMovies, identifier, start, offset);
        }

        /// <summary>
        /// The output follows the order in which the cache returns movies, not the order of the
        /// user's entries.
        /// </summary>
        private IEnumerable<Tuple<string, MovieLiked, Cinema>> GetList(List<MovieLiked> userMovies, string identifier, int start, int offset)
        {
            // Every selected entry is resolved on each call, whatever page is asked for.
            var movies = _moviesProvider.GetMoviesByUrlsFromCache(userMovies.Select(a => a.GetLink()).ToList());
            var result = new List<Tuple<string, MovieLiked, Cinema>>();
            foreach (var movie in movies) {
                // Links returned by the cache with no matching entry are dropped, and if two
                // entries share a link, Find takes the first.
                var userMovie = userMovies.Find(a => a.GetLink() == movie.GetLink());
                if(userMovie != null)
                    result.Add(new Tuple<string, MovieLiked, Cinema>(movie.GetLink(), userMovie, movie));
            }
            // Paging counts the paired tuples, so with 30 pairs, start 20 and offset 10 return the
            // last 10.
            return result.Skip(start).Take(offset).ToList();
        }
    }
}
