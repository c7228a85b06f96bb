/*
 * Base for finders that look up a member's MovieLiked entry. It holds the logger, falling back to
 * the class logger when none is passed, and a movies provider taken from the container.
 */
using System.Linq;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.SharedObject.Conversations;
using Unity;
using Common.Containers;
using NLog;

namespace Common.Notes.Patterns
{
    public abstract class MovieLikedFinder
    {
        protected readonly ILogger Logger;
        protected IMoviesProvider MoviesProvider;

        protected MovieLikedFinder(ILogger logger)
        {
            Logger = logger ?? LogManager.GetCurrentClassLogger();
            MoviesProvider = UnityContainerCommon.GetContainer().Resolve<IMoviesProvider>();
        }

        /// <summary>
        /// Tries a direct match on the movie id first. Otherwise it loads the movie to compare
        /// links, throwing MovieNotExistException when the id is unknown and returning null when
        /// the member has no entry for that movie.
        /// </summary>
        protected MovieLiked GetMovie(UserConversations user, string id)
        {
            MovieLiked movieLiked =
                user.Movies.Elements.FirstOrDefault(a => a.Movie.Id == id);

            if (movieLiked != null)
                return movieLiked;

            var movie = MoviesProvider.GetMovieById(id);
            if (movie == null)
                throw new MovieNotExistException(id);

            return user.Movies.Elements.FirstOrDefault(a => a.Movie.GetLink() == movie.GetLink());
        }
    }
}
