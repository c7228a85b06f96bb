/*
 * Builds the response for a like placed on a user's category note about a movie. It loads the
 * movie, the liker and the note's author from the bulk loaders. It then asks a named
 * IItemLikedFinder, resolved with the author as its user, to find the note on the movie. A missing
 * movie or user throws, while a missing note or like is logged and returns null, and the note is
 * turned into its image-bearing form by a factory from the container.
 */
using System;
using System.Linq;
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
    public class LikeOnCategoryNoteResponseBuilder : ActivityResponseBuilder
    {
        public LikeOnCategoryNoteResponseBuilder(ILogger logger, ActivityData activity,
            System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as LikeOnCategoryNoteData;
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

            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", localActivity.LikerId));
            }

            // The note's author is needed twice: to scope the finder to that user and to fill
            // CategoryNoter in the response.
            var categoryNoter = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (categoryNoter == null)
            {
                throw new Exception(
                    string.Format("user with {0} does longer exist", localActivity.CategoryNoterId));
            }

            // The finder is picked by the registration name ItemLikedFinderType.UserMovieItem, and
            // the ParameterOverride injects the author into its 'user' constructor parameter. The
            // note is then searched under the movie's link with the stored note id.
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

            // The like is matched by liker id, not by like id, so the first like that user placed
            // on the note is the one used.
            var like = categoryNote.Likes.FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like == null)
            {
                Logger.Error(string.Format("activity with {0} exist but related comment does longer exist",
                    localActivity.LikeId));
                return null;
            }

            return new LikeOnCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Liker = UserDataReducer.GetUser(liker),
                Movie = MovieDataReducer.GetMovie(movie),
                Like = like,
                CategoryNote = UnityContainerCommon.GetContainer().Resolve<IMovieItemLikedWithImageFactory>().Create(categoryNote as MovieItemLiked),
                CategoryNoter = UserDataReducer.GetUser(categoryNoter)
            };
        }
    }
}
