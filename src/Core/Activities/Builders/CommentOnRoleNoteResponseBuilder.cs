/*
 * Builds the response for a comment on a user's role note. It loads the movie, the commentator and
 * the role note author, throwing if any is missing. It then locates the note with the finder
 * registered as UserRoleLiked, scoped to the note author, and finds the comment among that note's
 * comments. A missing note or comment is logged and gives null. Unlike the category-note builders,
 * it puts the found note into the response as is.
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
    public class CommentOnRoleNoteResponseBuilder : ActivityResponseBuilder
    {
        public CommentOnRoleNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = (ActivityData as CommentOnRoleNoteData);
            if (localActivity == null)
                throw new InvalidCastException(nameof(ActivityData));

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            //find movie
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            if (movie == null)
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            //find comment creator
            var commentCreator = userLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
            if (commentCreator == null)
                throw new Exception($"user with {localActivity.CommentatorId} does longer exist");
            //find note creator
            var noteCreator = userLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (noteCreator == null)
                throw new Exception($"user with {localActivity.RoleNoterId} does longer exist");
            //find note
            var noteObj = UnityContainerCommon.GetContainer()
                               .Resolve<IItemLikedFinder>(ItemLikedFinderType.UserRoleLiked.ToString(), new ParameterOverride("user", noteCreator))
                               .Find(movie.GetLink(), localActivity.RoleNote);
            // This works like the category-note lookup, but the finder comes from the
            // UserRoleLiked registration and the search key is RoleNote. A null note is logged and
            // ends the build with null.
            if (noteObj == null)
            {
                Logger.Error($"activity with {localActivity.RoleNote} exist but related roleNote does longer exist");
                return null;
            }
            var comment = noteObj.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);
            // Only a matching comment leads to a response. Otherwise control falls to the error
            // log and then to the final return null.
            if (comment != null)
            {
                // RoleNote takes the found note object directly, with no conversion through a
                // factory.
                return new CommentOnRoleNoteResponse(ActivityResponseFactory.Create(localActivity))
                {
                    Commentator = UserDataReducer.GetUser(commentCreator),
                    Movie = MovieDataReducer.GetMovie(movie),
                    RoleNoter = UserDataReducer.GetUser(noteCreator),
                    Comment = comment,
                    RoleNote = noteObj
                };
            }
            else
            {
                Logger.Error($"activity with {localActivity.CommentId} exist but related comment does longer exist");
            }
            // This is reached only when the comment lookup failed, because the success branch
            // returns earlier.
            return null;
        }
    }
}
