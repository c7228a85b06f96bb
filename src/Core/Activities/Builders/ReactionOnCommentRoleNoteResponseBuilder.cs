/*
 * Builds the response for a reply to a comment on a user's role note. It follows the same chain as
 * the category-note reply builder, but uses the finder registered as UserRoleLiked and keys on
 * RoleNoteId. The steps are: the movie, the note author, the note, the parent comment, the
 * parent's author, the reply inside the parent comment, and the reply's author. Missing users or
 * the movie throw, and a missing note or comment is logged and gives null. The found note goes
 * into RoleNote unconverted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using NLog;
using Unity;
using Unity.Resolution;
using Common.SharedObject.Cinemas;

namespace Common.Core.Activities.Builders
{
    public class ReactionOnCommentRoleNoteResponseBuilder : ActivityResponseBuilder
    {
        public ReactionOnCommentRoleNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = (ActivityData as ReactionOnCommentRoleNoteData);
            if (localActivity == null)
                throw new InvalidCastException(nameof(ActivityData));

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            //find movie
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            //find note creator user
            var noterUser = userLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (noterUser == null)
                throw new Exception($"user with {localActivity.RoleNoterId} does longer exist");
            //find note
            var noteObj = UnityContainerCommon.GetContainer()
                               .Resolve<IItemLikedFinder>(ItemLikedFinderType.UserRoleLiked.ToString(), new ParameterOverride("user", noterUser))
                               .Find(movie.GetLink(), localActivity.RoleNoteId);
            // The finder was scoped to the note author through the "user" override, and it
            // searched by the movie's link and RoleNoteId. Null here is logged and ends the build.
            if (noteObj == null)
            {
                Logger.Error($"activity with {localActivity.RoleNoteId} exist but related roleNote does longer exist");
                return null;
            }
            //find parent comment
            var parentComment = noteObj.Comments.FirstOrDefault(a => a.Id == localActivity.CommentParentId);
            // The parent comment must be among the note's top-level comments.
            if (parentComment == null)
            {
                Logger.Error($"activity with {localActivity.CommentParentId} exist but related comment does longer exist");
                return null;
            }
            //find parent comment creator
            var parentCommentCreatorUser = userLoader.GetEntityItem(localActivity.CommentatorParentId) as UserConversations;
            // This author lookup happens only after the parent comment is confirmed, so it can
            // throw only when the comment exists.
            if (parentCommentCreatorUser == null)
                throw new Exception($"user with {localActivity.CommentatorParentId} does longer exist");
            //find new comment
            var commentData = parentComment.Comments.FirstOrDefault(a => a.Id == localActivity.ReactionId);
            // The reply is taken from the parent comment's nested Comments, using the first whose
            // Id matches ReactionId.
            if (commentData == null)
            {
                Logger.Error($"activity with {localActivity.ReactionId} exist but related comment does longer exist");
                return null;
            }
            //find new comment creator
            var commentCreatorUser = userLoader.GetEntityItem(localActivity.ReactionUserId) as UserConversations;
            // The reply author is checked last, so every comment lookup has already succeeded
            // before this can throw.
            if (commentCreatorUser == null)
                throw new Exception($"user with {localActivity.ReactionUserId} does longer exist");

            // RoleNote is the raw found note, unlike the category-note builders, which convert the
            // note through a factory.
            return new ReactionOnCommentRoleNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Commentator = UserDataReducer.GetUser(commentCreatorUser),
                Movie = MovieDataReducer.GetMovie(movie),
                Comment = commentData,
                ParentComment = parentComment,
                RoleNote = noteObj,
                CommentatorParentUser = UserDataReducer.GetUser(parentCommentCreatorUser),
                RoleNoter = UserDataReducer.GetUser(noterUser)
            };
        }
    }
}
