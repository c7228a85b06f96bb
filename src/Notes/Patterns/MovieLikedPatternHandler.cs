/*
 * Records a member's status on a movie by pattern and degree. Build loads the member and finds the
 * member's entry for the movie, or creates one from the movies provider. It updates the pattern,
 * degree and history through the pattern builder and saves the member. It then records an activity
 * through an updater chosen by the pattern name.
 */
using System;
using System.Collections.Generic;
using Common.Containers;
using Common.Exceptions;
using Common.Factories;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;
using Unity.Resolution;
using NLog;

namespace Common.Notes.Patterns
{
    public class MovieLikedPatternHandler : IMovieLikedPatternHandler
    {
        private readonly IMovieLikedFactory _movieLikedFactory;
        private readonly IMovieLikedByUserFinder _movieLikedByUserFinder;
        private readonly IMovieLikedPatternBuilder _movieLikedPatternBuilder;
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IMoviesProvider _moviesProvider;

        public MovieLikedPatternHandler(ILogger logger)
        {
            IUnityContainer container = UnityContainerCommon.GetContainer();
            _movieLikedFactory = container.Resolve<IMovieLikedFactory>();
            // The logger given here is passed on to the finder through its constructor parameter
            // named logger.
            _movieLikedByUserFinder =
                container.Resolve<IMovieLikedByUserFinder>(new ParameterOverride("logger", logger));
            _movieLikedPatternBuilder = container.Resolve<IMovieLikedPatternBuilder>();
            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
        }

        /// <summary>
        /// All inputs are required and a degree of zero throws; unknown members or movies throw
        /// their own exceptions.
        /// </summary>
        public void Build(string userid, string movieId, string pattern, int degree)
        {
            if (userid.IsNullOrEmpty()) throw new ArgumentNullException("userid");
            if (movieId.IsNullOrEmpty()) throw new ArgumentNullException("movieId");
            if (pattern.IsNullOrEmpty()) throw new ArgumentNullException("pattern");
            if (degree == 0) throw new ArgumentNullException("degree");

            UserConversations user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            // Null here means either no movie list or no entry for this movie, and both cases lead
            // to a new entry.
            MovieLiked movie = _movieLikedByUserFinder.Find(user, movieId);
            if (movie == null)
            {
                var movieAllocine = _moviesProvider.GetMovieById(movieId);
                if (movieAllocine == null)
                    throw new MovieNotExistException(movieId);

                movie = _movieLikedFactory.Create(movieAllocine);
                // A member with no movie list, or a list with no elements collection, gets a new one
                // before the entry is added.
                if (user.Movies == null)
                    user.Movies = new MovieLikedEntities();
                if (user.Movies.Elements == null)
                    user.Movies.Elements = new List<MovieLiked>();

                user.Movies.Elements.Add(movie);
            }

            _movieLikedPatternBuilder.Update(movie, pattern, degree);

            // The member is saved before the activity, so the activity is recorded only after the
            // status change is stored.
            _userUpdater.UpdateUser(user);

            // The updater is resolved under the pattern text as its registration name, so each
            // pattern needs its own IAddMovieActivityUpdater registration; the member is injected
            // as user.
            UnityContainerCommon.GetContainer()
                                .Resolve<IAddMovieActivityUpdater>(pattern,
                                                                   new ParameterOverride("user", user))
                                .Add(movieId);
        }
    }
}
