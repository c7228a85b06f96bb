/*
 * Builds the response for an add-as-favorite-movie activity. The movie and the user are looked up
 * through loaders supplied by the base class. Up to two of the user's favorite movies are then
 * fetched from a movies provider, and everything is packed into an AddAsFavoriteMovieResponse. The
 * provider is resolved once from the shared Unity container in the constructor, so the container
 * must already be configured when the builder is created.
 */
namespace Common.Core.Activities.Builders
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Containers;

    using Core.Activities.BulkLoaders;
    using Core.Activities.Models;

    using Datas.CollectionFactories.Activities;

    using NLog;

    using Unity;

    using Providers.Movies;

    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    public class AddAsFavoriteMovieResponseBuilder : ActivityResponseBuilder
    {
        private readonly IMoviesProvider _moviesProvider;

        #region Constructors and Destructors

        public AddAsFavoriteMovieResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
            // Unity's Resolve throws if IMoviesProvider is not registered, so a missing
            // registration surfaces when the builder is constructed rather than on the first
            // response.
            _moviesProvider = UnityContainerCommon.GetContainer().Resolve<IMoviesProvider>();
        }

        #endregion

        #region Public Methods and Operators

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            // The as-cast gives null when the activity is some other data type, and that case is
            // reported as an InvalidCastException.
            var data = ActivityData as AddAsFavoriteMovieData;
            if (data == null)
            {
                throw new InvalidCastException(nameof(ActivityData));
            }

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();
            // The loaders are expected to already hold the entity. An absent id and an entity of
            // another type both give null, and either one aborts the response.
            var movie = movieLoader.GetEntityItem(data.MovieId) as Cinema;
            if (movie == null)
            {
                throw new Exception($"movie with {data.MovieId} does longer exist");
            }

            var user = userLoader.GetEntityItem(data.UserId) as UserConversations;
            if (user == null)
            {
                throw new Exception($"user with {data.UserId} does longer exist");
            }

            var favoriteMovies = new List<Cinema>();
            // A user without Movies or Elements gets an empty FavoritesMovies list instead of an
            // error.
            if (user.Movies?.Elements != null)
            {
                // Only elements whose status history holds the AlreadySeenAndMyFavorite pattern
                // count, compared by the enum's name. Take(2) keeps the first two in list order,
                // so five such favorites still produce just two URLs.
                var urls = user.Movies.Elements
                    .Where(e =>
                        e.StatusHistoricalItems.Any(c => c.Pattern == ElementLikedMovieType.AlreadySeenAndMyFavorite.ToString()))
                    .Take(2)
                    .Select(a => a.GetLink()).ToList();
                // The provider call is timed, and the elapsed time is written to the console, not
                // to the injected logger.
                var stopWatch = new Stopwatch();
                
                stopWatch.Start();
                favoriteMovies = _moviesProvider.GetMoviesByUrls(urls);
                stopWatch.Stop();

                Console.WriteLine("Elapsed={0}",stopWatch.Elapsed);
            }

            // ActivityResponseFactory fills Id, UserId and Date, which the response's base
            // constructor copies. Each movie passes through MovieDataReducer before it is
            // returned.
            return new AddAsFavoriteMovieResponse(ActivityResponseFactory.Create(data))
                   {
                       Movie = MovieDataReducer.GetMovie(movie),
                       User = user,
                       FavoritesMovies =
                           favoriteMovies.Select(a => MovieDataReducer.GetMovie(a)).ToList()
                   };
        }
        #endregion
    }
}
