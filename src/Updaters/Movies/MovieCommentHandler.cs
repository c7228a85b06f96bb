/*
 * Adds and removes comments and replies on a movie, mirroring each change into a member's own
 * liked-movie copy and the activity log. A movie's comments live twice: on the shared movie record
 * and on the matching entry in a member's movie list. That member entry is obtained through an
 * IMovieLikedAdderProvider resolved with the member. Every change edits both trees through the
 * element comment builder, saves the member, saves the movie, and then adds or removes a comment
 * or reaction activity for the acting member. Replies are mirrored into the parent comment
 * author's copy, not the replier's.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.Factories;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject;
using Common.Updaters.Activities;
using Common.Updaters.Comments;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Unity;
using Unity.Resolution;

namespace Common.Updaters.Movies
{
    public class MovieCommentHandler : IEntityCommentHandler
    {
        private readonly IElementCommentBuilder _elementCommentBuilder;
        private readonly ICommentFactory _commentFactory;
        private readonly IUserUpdater _userUpdater;
        private readonly IUserProvider _userProvider;
        private readonly IMovieUpdater _movieUpdater;
        private readonly IMoviesProvider _moviesProvider;

        /// <summary>
        /// Helpers are created directly here; only the per-member providers and activity updaters
        /// are resolved from the container.
        /// </summary>
        public MovieCommentHandler()
        {
            _elementCommentBuilder = new ElementCommentBuilder();
            _commentFactory = new CommentFactory();
            _userUpdater = new UserUpdater();
            _movieUpdater = new MovieUpdater();
            _userProvider = new UserProvider();
            _moviesProvider = new MoviesProvider();
        }

        public LocalComment AddComment(string identifier, string entityId, string comment)
        {
            // The movie comes straight from the Mongo cinema factory and the member from the
            // conversation factory, both looked up by id.
            var movie = MongoContext.Instance.CinemaFactory.GetCinemaById(entityId);
            if (movie == null)
            {
                throw new Exception($"movie with {entityId} does longer exist");
            }

            var user = MongoContext.Instance.UserConversationFactory.GetUserByUserId(identifier);
            if (user == null)
            {
                throw new Exception($"user with {identifier} does longer exist");
            }

            // Resolved with the commenting member, the provider hands back that member's copy of
            // this movie, which receives the same comment.
            var movieLiked = UnityContainerCommon.GetContainer().Resolve<IMovieLikedAdderProvider>(GetUserParameter(user))
                .GetMovie(movie);

            // One comment object is attached to both the movie and the member's copy, so both hold
            // the same Id and Commentator.
            var commentToMovie = _commentFactory.CreateComment(identifier, comment);
            _elementCommentBuilder.AddComment(movie, commentToMovie);
            _elementCommentBuilder.AddComment(movieLiked, commentToMovie);
            // The member is saved before the movie, and the activity is written last, so the
            // activity is absent if either save throws.
            _userUpdater.UpdateUser(user);

            _movieUpdater.Update(movie);

            UnityContainerCommon.GetContainer().Resolve<ICommentOnMovieActivityUpdater>(GetUserParameter(user))
                .Add(commentToMovie.Id, entityId, commentToMovie.Commentator);

            return commentToMovie;
        }

        public void Remove(Guid id, string entityId)
        {
            var movie = MongoContext.Instance.CinemaFactory.GetCinemaById(entityId);
            if (movie == null)
            {
                throw new Exception($"movie with {entityId} dose longer exist");
            }

            // A comment id not on the movie returns silently, leaving both copies and the activity
            // untouched.
            var commentToMovie = movie.Comments?.FirstOrDefault(a => a.Id == id);
            if (commentToMovie == null)
            {
                return;
            }

            var commentator = _userProvider.GetUserByIdentifier(commentToMovie.Commentator);
            // The author's copy is matched by link; a missing author gives a null copy and skips
            // the member save.
            var movieLiked =
                commentator?.Movies.Elements.FirstOrDefault(
                    a => a.GetLink() == movie.GetLink());
            if (movieLiked != null)
            {
                _elementCommentBuilder.RemoveComment(movieLiked, id);
                _userUpdater.UpdateUser(commentator);
            }

            // The movie copy is stripped and saved even when the author no longer exists.
            _elementCommentBuilder.RemoveComment(movie, id);
            _movieUpdater.Update(movie);
            // With no author there is no member to resolve the activity updater with, so activity
            // removal is skipped.
            if (commentator == null)
            {
                return;
            }

            UnityContainerCommon.GetContainer().Resolve<ICommentOnMovieActivityUpdater>(GetUserParameter(commentator))
                .Remove(commentToMovie.Id);
        }

        public LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator, string comment)
        {
            var movie = _moviesProvider.GetMovieById(entityId);
            if (movie == null)
            {
                throw new Exception($"movie with {entityId} does longer exist");
            }

            // The reply is attached in memory before the parent and member checks; nothing is
            // saved until those checks pass, so a throw below leaves storage unchanged.
            var commentToComment = _commentFactory.CreateComment(commentator, comment);
            var movieComment = movie.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (movieComment != null)
            {
                _elementCommentBuilder.AddComment(movieComment, commentToComment);
            }

            // Same lookup as above, now used to throw when the parent is absent.
            var commentOfParent = movie.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (commentOfParent == null)
            {
                throw new Exception($"comment with {commentParentId} does longer exist");
            }

            // Both the parent's author and the replier must exist; either one missing throws
            // before anything is saved.
            var userCommentOfParent = _userProvider.GetUserByIdentifier(commentOfParent.Commentator);
            if (userCommentOfParent == null)
            {
                throw new Exception($"user with {commentOfParent.Commentator} does longer exist");
            }

            var commentatorUser = _userProvider.GetUserByIdentifier(commentator);
            if (commentatorUser == null)
            {
                throw new Exception($"user with {commentator} does longer exist");
            }
            // A reply under one's own comment: one member object, so the activity's save keeps the reply.
            if (commentatorUser.Id == userCommentOfParent.Id) commentatorUser = userCommentOfParent;
            // The reply is stored on the movie only once its parent comment and both members are known.
            _movieUpdater.Update(movie);

            var movieLiked =
                UnityContainerCommon.GetContainer()
                    .Resolve<IMovieLikedAdderProvider>(GetUserParameter(userCommentOfParent))
                    .GetMovie(movie);
            // A throw here comes after the movie has been saved, so the movie keeps the reply.
            if (movieLiked == null)
            {
                throw new Exception($"movieLiked with  {movie.Link} does longer exist");
            }

            // The parent author's copy takes the reply when it holds the parent; the activity is recorded either way.
            var commentOfParentMovieLiked = movieLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);
            if (commentOfParentMovieLiked != null)
            {
                _elementCommentBuilder.AddComment(commentOfParentMovieLiked, commentToComment);
                _userUpdater.UpdateUser(userCommentOfParent);
            }

            // The reaction activity is owned by the replier and records the reply, the movie, the
            // parent comment and the parent's author.
            UnityContainerCommon.GetContainer()
                .Resolve<IReactionOnCommentMovieUpdater>(
                    GetUserParameter(commentatorUser))
                .Add(commentToComment.Id, movie.Id, commentOfParent.Id, userCommentOfParent.Id,
                    commentToComment.Commentator);
            return commentToComment;
        }

        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId)
        {
            var movie = _moviesProvider.GetMovieById(entityId);
            if (movie == null)
            {
                throw new Exception($"movie with {entityId} does longer exist");
            }

            // Only a top-level parent holding the matching reply is accepted; each miss throws
            // before any write.
            var cinemaComment = movie.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (cinemaComment == null)
            {
                throw new Exception($"comment with {commentParentId} does longer exist");
            }

            var commentOfCinemaComment = cinemaComment.Comments.FirstOrDefault(a => a.Id == commentId);
            if (commentOfCinemaComment == null)
            {
                throw new Exception($"comment with {commentParentId} does longer contain comment with {commentId}");
            }

            // The movie is saved first, and the member checks below can still throw after this
            // write.
            _elementCommentBuilder.RemoveComment(cinemaComment, commentId);
            _movieUpdater.Update(movie);

            var userComment = _userProvider.GetUserByIdentifier(cinemaComment.Commentator);
            if (userComment == null)
            {
                throw new Exception($"user with {cinemaComment.Commentator} does longer exist");
            }

            // The parent author's copy drops the reply only when it still holds the parent
            // comment.
            var commentOfUserMovieLiked =
                UnityContainerCommon.GetContainer().Resolve<IMovieLikedAdderProvider>(GetUserParameter(userComment))
                    .GetMovie(movie).Comments.FirstOrDefault(a => a.Id == commentParentId);
            if (commentOfUserMovieLiked != null)
            {
                _elementCommentBuilder.RemoveComment(commentOfUserMovieLiked, commentId);
                _userUpdater.UpdateUser(userComment);
            }

            // The reaction activity belongs to the reply's author, so that member is looked up
            // separately from the parent's author.
            var userOfComment = _userProvider.GetUserByIdentifier(commentOfCinemaComment.Commentator);
            if (userOfComment == null)
            {
                throw new Exception($"user with {commentOfCinemaComment.Commentator} does longer exist");
            }

            UnityContainerCommon.GetContainer()
                .Resolve<IReactionOnCommentMovieUpdater>(
                    GetUserParameter(userOfComment))
                .Remove(commentId);
        }

        /// <summary>
        /// Builds the Unity override that supplies the constructor parameter named "user".
        /// </summary>
        private static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}
