/*
 * Builds the response for a user's note on a movie category. The movie and the note's author come
 * from the bulk loaders. The note is found by the IItemLikedFinder registered under UserMovieItem,
 * which is built with the author through a ParameterOverride. A missing movie or author throws,
 * while a missing note is logged and returns null.
 */
using System;
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Factories;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;
using Unity;
using Unity.Resolution;

namespace Common.Core.Activities.Builders
{
    public class NoteOnMovieCategoryResponseBuilder : ActivityResponseBuilder
    {
        public NoteOnMovieCategoryResponseBuilder(ILogger logger, ActivityData activity,
            System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as NoteOnMovieCategoryData;
            if (localActivity == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            IActivitiesBulkLoader movieLoader = GetMovieLoader();
            IActivitiesBulkLoader userLoader = GetUserLoader();

            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
            {
                throw new Exception(string.Format("movie with {0} does longer exist", localActivity.MovieId));
            }

            // The noter is needed both as the finder's user and as CategoryNoter in the response.
            var categoryNoter = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (categoryNoter == null)
            {
                throw new Exception(
                    string.Format("user with {0} does longer exist", localActivity.CategoryNoterId));
            }

            // A new finder is resolved on each call, with the author overriding its 'user'
            // parameter. The note is then looked up by the movie's link and CategoryNoteId.
            var categoryNote = UnityContainerCommon.GetContainer()
                .Resolve<IItemLikedFinder>(ItemLikedFinderType.UserMovieItem.ToString(),
                    new ParameterOverride("user", categoryNoter))
                .Find(movie.GetLink(), localActivity.CategoryNoteId);

            if (categoryNote == null)
            {
                Logger.Error(string.Format("activity with {0} exist but related categoryNote does longer exist",
                    localActivity.CategoryNoteId));
                return null;
            }

            // CategoryNote is cast to MovieItemLiked and passed to IMovieItemLikedWithImageFactory
            // to produce its response form, while the movie and the author go through their
            // reducers.
            return new NoteOnMovieCategoryResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                CategoryNote = UnityContainerCommon.GetContainer().Resolve<IMovieItemLikedWithImageFactory>().Create(categoryNote as MovieItemLiked),
                CategoryNoter = UserDataReducer.GetUser(categoryNoter)
            };
        }
    }
}
