/*
 * Builds the response for an already-watched activity. It loads the movie and the user through the
 * base class's loaders, finds that movie among the user's own movie elements, and returns up to
 * four of the user's notes on it. Local critics are gathered before roles, so critics take the
 * first places under the cap.
 */
namespace Common.Core.Activities.Builders
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Core.Activities.BulkLoaders;
    using Core.Activities.Models;
    using Datas.CollectionFactories.Activities;
    using NLog;
    using SharedObject.Cinemas;
    using SharedObject.Conversations;

    public class AddAsMovieAreadyWatchedResponseBuilder : ActivityResponseBuilder
    {
        #region Constructors and Destructors

        public AddAsMovieAreadyWatchedResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
        }

        #endregion

        #region Public Methods and Operators

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();
            var data = ActivityData as AddAsMovieAreadyWatchedData;
            if (data == null)
            {
                throw new InvalidCastException(nameof(ActivityData));
            }

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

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

            var notes = new List<ElementBaseLiked>();
            // Elements are matched to the movie by GetLink equality, and Find returns the first
            // match. A user with no Movies or Elements yields null here and ends up with an empty
            // Notes list.
            var userMovie = user.Movies?.Elements?.Find(a => a.GetLink() == movie.GetLink());
            if (userMovie != null)
            {
                // Critics are added only when HasLocalNote reports one, and roles only when Roles
                // is non-null, so either kind can be missing from the result.
                if (userMovie.HasLocalNote())
                {
                    userMovie.LocalCritics.Elements.ForEach(notes.Add);
                }

                if (userMovie.Roles != null)
                {
                    userMovie.GetRoles().ForEach(notes.Add);
                }

            }

            // Take(4) cuts after critics and roles are combined: with three critics and two roles,
            // the response holds the three critics and the first role.
            return new AddAsMovieAreadyWatchedResponse(ActivityResponseFactory.Create(data))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                User = user,
                Notes = notes.Take(4).ToList()
            };
        }
        #endregion
    }
}
