/*
 * Builds the response for a reply to a comment on a user's category note. The lookups form a
 * chain, each depending on the one before: the movie, the note author, the note (found through the
 * UserMovieItem finder scoped to that author), the parent comment inside the note, the parent
 * comment's author, the reply inside the parent comment, and the reply's author. A missing movie
 * or user throws, and a missing note or comment is logged and gives null. The response carries
 * both comments, the three reduced users, the reduced movie and the note converted by the
 * image-aware factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Containers;
using NLog;
using Unity;
using Unity.Resolution;
using Common.Factories;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Builders
{
    public class ReactionOnCommentCategoryNoteResponseBuilder : ActivityResponseBuilder
    {
        public ReactionOnCommentCategoryNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // This requires ReactionOnCommentCategoryData. Any other record type ends here with
            // InvalidCastException.
            var localActivity = (ActivityData as ReactionOnCommentCategoryData);
            if (localActivity == null)
                throw new InvalidCastException(nameof(ActivityData));

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            //find movie
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            // The movie must exist first, because its link drives the note search below.
            if (movie == null)
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            //find category note creator user
            var noterUser = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (noterUser == null)
                throw new Exception($"user with {localActivity.CategoryNoterId} does longer exist");
            //find note
            var noteObj = UnityContainerCommon.GetContainer()
                               .Resolve<IItemLikedFinder>(ItemLikedFinderType.UserMovieItem.ToString(), new ParameterOverride("user", noterUser))
                               .Find(movie.GetLink(), localActivity.CategoryNoteId);
            // The note author must have loaded successfully, because the finder is built with that
            // user as its "user" parameter. A note that is not found is logged and ends with null.
            if (noteObj == null)
            {
                Logger.Error($"activity with {localActivity.CategoryNoteId} exist but related categoryNote does longer exist");
                return null;
            }
            //find parent comment
            var parentComment = noteObj.Comments.FirstOrDefault(a => a.Id == localActivity.CommentParentId);
            // The parent comment is searched only among the note's top-level comments, using
            // CommentParentId.
            if (parentComment == null)
            {
                Logger.Error($"activity with {localActivity.CommentParentId} exist but related comment does longer exist");
                return null;
            }
            //find parent comment creator
            var parentCommentCreatorUser = userLoader.GetEntityItem(localActivity.CommentatorParentId) as UserConversations;
            // The parent comment's author is loaded only after the parent comment is confirmed. So
            // if the comment is missing, the method returns null without this lookup ever
            // throwing.
            if (parentCommentCreatorUser == null)
                throw new Exception($"user with {localActivity.CommentatorParentId} does longer exist");
            //find new comment
            var commentData = parentComment.Comments.FirstOrDefault(a => a.Id == localActivity.ReactionId);
            // Replies live in the parent comment's own Comments collection. The first one whose Id
            // equals ReactionId is taken.
            if(commentData == null)
            {
                Logger.Error($"activity with {localActivity.ReactionId} exist but related comment does longer exist");
                return null;
            }
            //find new comment creator
            var commentCreatorUser = userLoader.GetEntityItem(localActivity.ReactionUserId) as UserConversations;
            if (commentCreatorUser == null)
                throw new Exception($"user with {localActivity.ReactionUserId} does longer exist");

            // Commentator is the author of the reply, while CommentatorParentUser is the author of
            // the comment that was replied to.
            return new ReactionOnCommentCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                Comment = commentData,
                ParentComment = parentComment,
                CategoryNoter = UserDataReducer.GetUser(noterUser),
                Commentator = UserDataReducer.GetUser(commentCreatorUser),
                CategoryNote = UnityContainerCommon.GetContainer().Resolve<IMovieItemLikedWithImageFactory>().Create(noteObj as MovieItemLiked),
                CommentatorParentUser = UserDataReducer.GetUser(parentCommentCreatorUser)
            };
        }
    }
}
