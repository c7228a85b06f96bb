/*
 * Returns the user's liked-movie entry for a film and adds it to the user's list when absent, so
 * repeat calls for the same film return the same object. Films are matched by link. Lookup by id
 * goes through the movie provider first and fails with MovieNotExistException when the film is
 * unknown.
 */
using System;
using System.Linq;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Factories
{
    public class MovieLikedAdderProvider: IMovieLikedAdderProvider
    {
        private readonly IMovieLikedFactory _movieLikedFactory;
        private readonly IMoviesProvider _moviesProvider;
        private readonly UserConversations _user;

        /// <summary>
        /// Concrete factory and provider are created here, so every instance uses them.
        /// </summary>
        private MovieLikedAdderProvider()
        {
            _movieLikedFactory = new MovieLikedFactory();
            _moviesProvider = new MoviesProvider();
        }

        public MovieLikedAdderProvider(UserConversations user): this()
        {
            // A null user is rejected at construction, so GetMovie can use it without checks.
            _user = user ?? throw new ArgumentNullException(nameof(user));
        }

        public MovieLiked GetMovie(Cinema movie)
        {
            // Reuses an existing entry with the same link, otherwise creates a fresh one.
            var movieLiked = _user.Movies.Elements.FirstOrDefault(a => a.GetLink() == movie.GetLink()) ?? _movieLikedFactory.Create(movie);
            // True only when the entry was just created, so the user's list is changed at most
            // once per film.
            if (_user.Movies.Elements.TrueForAll(a => a.GetLink() != movieLiked.GetLink()))
            {
                _user.Movies.Elements.Add(movieLiked);
            }
            return movieLiked;
        }

        public MovieLiked GetMovie(string id)
        {
            // A null result is turned into MovieNotExistException carrying the id.
            var movie = _moviesProvider.GetMovieById(id);
            if (movie == null)
            {
                throw new MovieNotExistException(id);
            }
            return GetMovie(movie);
        }
    }
}
