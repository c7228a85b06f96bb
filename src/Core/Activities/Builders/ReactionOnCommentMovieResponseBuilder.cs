/*
 * Builds the response for a reply to a comment on a movie. It loads the movie, finds the parent
 * comment among the movie's comments, and then finds the reply inside that parent's comments. Only
 * after both comments are found does it load their two authors. A missing movie or user throws,
 * while a missing comment is logged and gives null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using NLog;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Builders
{
    public class ReactionOnCommentMovieResponseBuilder : ActivityResponseBuilder
    {
        public ReactionOnCommentMovieResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = (ActivityData as ReactionOnCommentMovieData);
            if (localActivity == null)
                throw new InvalidCastException(nameof(ActivityData));

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            //find movie
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            //find comment
            var parentComment = movie.Comments.FirstOrDefault(a => a.Id == localActivity.CommentParentId);
            // The parent comment is searched only among the movie's top-level comments, keyed by
            // CommentParentId.
            if(parentComment == null)
            {
                Logger.Error($"activity with {localActivity.CommentParentId} exist but related comment does longer exist");
                return null;
            }

            // The reply is searched inside the parent comment's nested comments, keyed by
            // ReactionId.
            var newComment = parentComment.Comments.FirstOrDefault(a => a.Id == localActivity.ReactionId);
            if(newComment == null)
            {
                Logger.Error($"activity with {localActivity.ReactionId} exist but related comment does longer exist");
                return null;
            }

            // The users are loaded after both comment checks, so a deleted comment returns null
            // before a missing author can throw.
            var commentCreatorParentUser = userLoader.GetEntityItem(localActivity.CommentatorParentId) as UserConversations;
            if (commentCreatorParentUser == null)
                throw new Exception($"user with {localActivity.CommentatorParentId} does longer exist");
            var commentCreatorUser = userLoader.GetEntityItem(localActivity.ReactionUserId) as UserConversations;
            if (commentCreatorUser == null)
                throw new Exception($"user with {localActivity.ReactionUserId} does longer exist");

            // ParentComment is the comment that was replied to, and Comment is the reply. Their
            // authors go into CommentatorParentUser and Commentator.
            return new ReactionOnCommentMovieResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                Comment = newComment,
                ParentComment = parentComment,
                CommentatorParentUser = UserDataReducer.GetUser(commentCreatorParentUser),
                Commentator = UserDataReducer.GetUser(commentCreatorUser)
            };
        }
    }
}
