/*
 * Builds the response for a comment posted directly on a movie. It loads the movie and the
 * commentator through the bulk loaders, throwing if either is missing. It then finds the comment
 * among the movie's own comments, logging and returning null when the comment is gone. The result
 * wraps the factory's base response with the reduced movie and user and the raw comment.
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
    public class CommentOnMovieResponseBuilder : ActivityResponseBuilder
    {
        public CommentOnMovieResponseBuilder(ILogger logger, ActivityData activity, ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
        }

        public override ActivityResponse CreateActivityResponse()
        {   
            CheckArgumentNullException();

            var localActivity = (ActivityData as CommentOnMovieData);
            if (localActivity == null)
                throw new InvalidCastException(nameof(ActivityData));

            var movieLoader = GetMovieLoader();
            var userLoader = GetUserLoader();

            //find movie
            var movie = movieLoader.GetEntityItem(localActivity.MovieId) as Cinema;
            // A missing movie or commentator throws, but a missing comment only logs and returns
            // null. The commentator is resolved before the comment is checked.
            if (movie == null)
                throw new Exception($"movie with {localActivity.MovieId} does longer exist");
            //find user
            var userData = userLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
            if (userData == null)
                throw new Exception($"user with {localActivity.CommentatorId} does longer exist");
            //find comment
            var comment = movie.Comments.FirstOrDefault(a => a.Id == localActivity.CommentId);
            // Only top-level movie comments are searched, using the first one whose Id equals
            // CommentId.
            if (comment == null)
            {
                Logger.Error($"activity with {localActivity.CommentId} but related comment does longer exist");
                return null;
            }

            // The comment object goes into the response as found. The movie and the user are
            // reduced first.
            return new CommentOnMovieResponse(ActivityResponseFactory.Create(localActivity))
            {
                Movie = MovieDataReducer.GetMovie(movie),
                Commentator = UserDataReducer.GetUser(userData),
                Comment = comment,
            };
        }
    }
}
