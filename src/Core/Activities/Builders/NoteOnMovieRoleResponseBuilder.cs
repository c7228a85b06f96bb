/*
 * Builds the response for a user's note on a movie role. It loads the movie and the note's author
 * from the bulk loaders. It then resolves the IItemLikedFinder registered under UserRoleLiked,
 * bound to that author, to find the note under the movie's link. A missing movie or author throws,
 * while a missing role note is logged and returns null.
 */
using System;
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using NLog;
using Unity;
using Unity.Resolution;

namespace Common.Core.Activities.Builders
{
    public class NoteOnMovieRoleResponseBuilder : ActivityResponseBuilder
    {
        public NoteOnMovieRoleResponseBuilder(ILogger logger, ActivityData activity,
            System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            // Any activity type other than NoteOnMovieRoleData fails the cast and throws
            // InvalidCastException.
            var localActivity = ActivityData as NoteOnMovieRoleData;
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

            var roleNoter = userLoader.GetEntityItem(localActivity.RoleNoterId) as UserConversations;
            if (roleNoter == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", localActivity.RoleNoterId));
            }

            // The registration name is ItemLikedFinderType.UserRoleLiked.ToString(), so the enum
            // member's name must match the name used in the container registration.
            var roleNote = UnityContainerCommon.GetContainer()
                .Resolve<IItemLikedFinder>(ItemLikedFinderType.UserRoleLiked.ToString(),
                    new ParameterOverride("user", roleNoter))
                .Find(movie.GetLink(), localActivity.RoleNote);

            if (roleNote == null)
            {
                Logger.Error(string.Format("activity with {0} exist but related roleNote does longer exist",
                    localActivity.RoleNote));
                return null;
            }

            // The role note is placed on the response unchanged, beside the reduced movie and
            // author.
            return new NoteOnMovieRoleResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                RoleNoter = UserDataReducer.GetUser(roleNoter),
                RoleNote = roleNote
            };
        }
    }
}
