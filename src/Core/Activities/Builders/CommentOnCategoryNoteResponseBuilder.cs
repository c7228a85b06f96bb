/*
 * Builds the response for a comment posted on a user's category note about a movie. It loads the
 * movie, the commentator and the note author from the bulk loaders, then finds the note through a
 * container-resolved finder and the comment inside the note's comments. A missing movie or user
 * throws, while a missing note or comment is logged and yields null. The result combines the
 * factory's base response with reduced user and movie data and an image-bearing note built by a
 * second factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using NLog;
using Unity;
using Unity.Resolution;
using Common.Factories;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Activities.Builders
{
    public class CommentOnCategoryNoteResponseBuilder : ActivityResponseBuilder
    {
        public CommentOnCategoryNoteResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {    
            CheckArgumentNullException();

            // The 'as' cast yields null for any other activity subclass, so a builder paired with
            // the wrong record fails with InvalidCastException here.
            var localActivity = (ActivityData as CommentOnCategoryNoteData);
            if (localActivity == null)
                throw new InvalidCastException(nameof(ActivityData));

            // Both loaders are fetched before any lookup, so a missing user loader throws even
            // though the movie lookup comes first.
            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            //find movie
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            // Missing movies and users throw, while missing notes and comments further down only
            // log and return null.
            if (movie == null)
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            //find comment creator
            var commentCreator = userLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
            if (commentCreator == null)
                throw new Exception($"user with {localActivity.CommentatorId} does longer exist");
            //find note creator
            var noteCreator = userLoader.GetEntityItem(localActivity.CategoryNoterId) as UserConversations;
            if (noteCreator == null)
                throw new Exception($"user with {localActivity.CategoryNoterId} does longer exist");
            //find note
            var noteObj = UnityContainerCommon.GetContainer()
                .Resolve<IItemLikedFinder>(ItemLikedFinderType.UserMovieItem.ToString(),
                    new ParameterOverride("user", noteCreator))
                .Find(movie.GetLink(), localActivity.CategoryNoteId);
            // The finder is resolved under the UserMovieItem name, and its "user" constructor
            // parameter is replaced with the note author. It then searches by the movie's link and
            // CategoryNoteId.
            if (noteObj == null)
            {
                Logger.Error($"activity with {localActivity.CategoryNoteId} exist but related categoryNote does longer exist");
                return null;
            }
            // The comment is looked up only among the found note's comments, taking the first one
            // whose Id matches CommentId.
            var comment = noteObj.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);
            if(comment == null)
            {
                Logger.Error($"activity with {localActivity.CommentId} exist but related comment does longer exist");
                return null;
            }

            // The base response from the factory is wrapped, then filled with reduced user and
            // movie views. The category note is converted through the image-aware factory rather
            // than passed raw.
            return new CommentOnCategoryNoteResponse(ActivityResponseFactory.Create(localActivity))
            {
                Commentator = UserDataReducer.GetUser(commentCreator),
                Movie = MovieDataReducer.GetMovie(movie),
                Comment = comment,
                CategoryNote = UnityContainerCommon.GetContainer().Resolve<IMovieItemLikedWithImageFactory>().Create(noteObj as MovieItemLiked),
                CategoryNoter = UserDataReducer.GetUser(noteCreator)
            };
        }
    }
}
