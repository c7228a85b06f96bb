/*
 * Turns a stored add-to-watch-list activity into a response that holds the reduced movie and the
 * user. Both are looked up through the bulk loaders that the base builder supplies. The activity
 * must be an AddAsMovieToWatchData, and a missing movie or user throws rather than returning null.
 */
using System;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class AddAsMovieToWatchResponseBuilder : ActivityResponseBuilder
    {
        public AddAsMovieToWatchResponseBuilder(ILogger logger, ActivityData activity,
            System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // The 'as' cast yields null for any other activity type, and that null is turned into
            // an InvalidCastException here rather than a NullReferenceException later.
            var localActivity = ActivityData as AddAsMovieToWatchData;
            if (localActivity == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            IActivitiesBulkLoader movieLoader = GetMovieLoader();
            IActivitiesBulkLoader userLoader = GetUserLoader();

            // Both lookups go through the preloaded loaders. A movie that is gone, or is not a
            // Cinema, aborts the whole response with an exception.
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
            {
                throw new Exception(string.Format("movie with {0} does longer exist", localActivity.MovieId));
            }

            var user = userLoader.GetEntityItem(localActivity.UserId) as UserConversations;
            if (user == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", localActivity.UserId));
            }

            // Only the movie is passed through MovieDataReducer; the user object goes into the
            // response as loaded.
            return new AddAsMovieToWatchResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                User = user
            };
        }
    }
}
