/*
 * Handles one member's rating of a movie category and everything attached to it: the description,
 * likes and dislikes, comments and replies. Each public action first finds the rated item among
 * this member's critics for the movie through GetElementLiked. It then applies the same change
 * through two pushers, one built with the movie's link and one with the movie itself. Next it
 * calls Commit or Note from the base class to save the movie and the member. Last, it records an
 * activity through an updater resolved from the Unity container. The member, movie and MovieLiked
 * record are fixed when the object is built, so one instance serves one member and one movie.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Notes.Patterns;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Notes;
using Evrifen.Service.Utilities;
using Unity;
using Unity.Resolution;

namespace Common.Notes
{
    public class MovieCategoryNoter : MovieElementNoter
    {
        private readonly IMovieItemLikedFactory _movieItemLikedFactory;

        public MovieCategoryNoter(string identifier, string movieUrl)
            : base(identifier, movieUrl)
        {
            // The finder is resolved by the name IdentifierMovieItem and receives this member's
            // identifier through a parameter override, so lookups in Note are scoped to the rating
            // member; it fills the base class's ItemLikedFinder field.
            _movieItemLikedFactory = UnityContainerCommon.GetContainer().Resolve<IMovieItemLikedFactory>();
            ItemLikedFinder =
                UnityContainerCommon.GetContainer()
                    .Resolve<IItemLikedFinder>(ItemLikedFinderType.IdentifierMovieItem.ToString(),
                                               new ParameterOverride("identifier", identifier));
        }

        #region Call Back Resources, Valorisation

        /// <summary>
        /// With no elementId, a new rated item is built from degree, pattern and the element type
        /// in args[0]; with an id, the existing item is looked up by the movie's link. A degree of
        /// zero is refused, so every call here sets a score.
        /// </summary>
        public override ElementBaseLiked Note(Guid? elementId, int degree, string pattern, params object[] args)
        {
            if (degree == 0)
                throw new ArgumentNullException("degree");
            if (pattern.IsNullOrEmpty())
                throw new ArgumentNullException("pattern");
            if (args == null || !args.Any())
                throw new ArgumentNullException("args");

            // Only the first extra argument is read; its ToString text is turned by ToEnum into an
            // EvaluateElementType for the new item.
            var evaluateElementType = args[0];

            #region ElementsLiked && NotedLikedMovie

            ElementBaseLiked element = !elementId.HasValue
                                           ? _movieItemLikedFactory.Create(degree, pattern,
                                                                           evaluateElementType.ToString().ToEnum<EvaluateElementType>())
                                           : ItemLikedFinder.Find(Movie.Link, elementId.Value);

            new MovieLikedEvaluatorItemRepositoryPusher(User, element, Movie.GetLink()).Push();
            new MovieEvaluatorItemRepositoryPusher(User, element, Movie).Push();

            #endregion ElementsLiked && NotedLikedMovie

            // Stamps the movie record with the noted pattern and this degree, then commits the
            // movie and the member to storage.
            Note(degree);

            // This check runs after the commit above, so a missing id stops only the activity
            // record, not the saved rating.
            if (!element.Id.HasValue)
                throw new Exception(string.Format("{0} cannot be null", element.Id));

            // The activity updater is built with the rating member injected as its user and
            // records the movie, item and member ids.
            UnityContainerCommon.GetContainer()
                .Resolve<INoteOnMovieCategoryActivityUpdater>(GetUserParameter(User))
                .Add(Movie.Id, element.Id.Value, User.Id);

            return element;
        }

        #endregion Call Back Resources, Valorisation

        #region Action On Noted ElementLiked

        public override void AddDescriptionToNote(Guid elementId, string description)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink()).AddDescription(description);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).AddDescription(description);

            // Passing zero refreshes the noted pattern and the update date but keeps the stored
            // degree, because the pattern builder only overwrites a positive degree; the call also
            // commits.
            Note(0);
        }

        /// <summary>
        /// The like is sent to both pushers with true and committed; the activity is then built for
        /// the liker rather than the rated member, and links the movie, item, liker and owner ids.
        /// </summary>
        public override void LikeNote(Guid elementId, string liker)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink()).Like(liker, true);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).Like(liker, true);

            Commit();

            // The liker is loaded as a full user so the updater can be built for that person.
            UserConversations user = UserProvider.GetUserByIdentifier(liker);
            UnityContainerCommon.GetContainer()
                .Resolve<ILikeOnCategoryNoteActivityUpdater>(GetUserParameter(user))
                .Add(Movie.Id, elementId, liker, User.Id);
        }

        /// <summary>
        /// Mirrors LikeNote with false, and removes the liker's activity for this item instead of
        /// adding one.
        /// </summary>
        public override void DisLikeNote(Guid elementId, string liker)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink()).Like(liker, false);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).Like(liker, false);

            Commit();

            UserConversations user = UserProvider.GetUserByIdentifier(liker);
            UnityContainerCommon.GetContainer()
                .Resolve<ILikeOnCategoryNoteActivityUpdater>(GetUserParameter(user))
                .Remove(elementId, liker);
        }

        #endregion Action On Noted ElementLiked

        #region Comment

        /// <summary>
        /// The comment is saved to both stores and committed before any activity work. The returned
        /// comment therefore exists even when no activity is recorded because the item has no id or
        /// the commentator is unknown.
        /// </summary>
        public override LocalComment AddCommentToNote(Guid elementId, string commentator, string comment)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);
            LocalComment localComment = CommentFactory.CreateComment(commentator, comment);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink()).AddComment(localComment);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).AddComment(localComment);

            Commit();

            if (!movieItemLiked.Id.HasValue)
                return localComment;

            UserConversations user = UserProvider.GetUserByIdentifier(localComment.Commentator);
            if (user == null)
                return localComment;

            // The activity keeps the comment, movie and item ids plus the commentator and the
            // rated member, and is built for the commentator.
            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnCategoryNoteUpdater>(GetUserParameter(user))
                .Add(localComment.Id, Movie.Id, movieItemLiked.Id.Value, localComment.Commentator, User.Id);
            return localComment;
        }

        /// <summary>
        /// The comment is looked up among the item's top-level comments, then removed from both
        /// stores and committed. Its activity is removed only when the item has an id, the comment
        /// was found, and its author resolves to a user.
        /// </summary>
        public override void RemoveCommentFromNote(Guid elementId, Guid commentId)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);
            LocalComment localComment = movieItemLiked.Comments.FirstOrDefault(a => a.Id == commentId);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink())
                .RemoveComment(commentId);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).RemoveComment(commentId);

            Commit();

            if (!movieItemLiked.Id.HasValue)
                return;

            if (localComment == null)
                return;

            UserConversations user = UserProvider.GetUserByIdentifier(localComment.Commentator);
            if (user == null)
                return;

            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnCategoryNoteUpdater>(GetUserParameter(user))
                .Remove(commentId);
        }

        /// <summary>
        /// Comment likes only touch the two stores and commit; no activity is recorded for them.
        /// </summary>
        public override void LikeComment(Guid elementId, Guid commentId, string liker)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink())
                .LikeComment(commentId, liker, true);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).LikeComment(commentId, liker, true);

            Commit();
        }

        /// <summary>
        /// Same as LikeComment, with false.
        /// </summary>
        public override void DisLikeComment(Guid elementId, Guid commentId, string liker)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink())
                .LikeComment(commentId, liker, false);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).LikeComment(commentId, liker, false);

            Commit();
        }

        /// <summary>
        /// The reply is attached under commentParentId in both stores. The reply activity also
        /// names the parent's author, so it is recorded only when the parent is found among the
        /// item's top-level comments, in addition to the id and commentator checks.
        /// </summary>
        public override LocalComment AddCommentToComment(Guid elementId, Guid commentParentId, string commentator,
                                                         string comment)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);
            LocalComment localComment = CommentFactory.CreateComment(commentator, comment);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink()).AddCommentToComment(
                commentParentId, localComment);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).AddCommentToComment(commentParentId,
                                                                                                    localComment);

            Commit();

            if (!movieItemLiked.Id.HasValue)
                return localComment;

            LocalComment commentParent = movieItemLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);
            if (commentParent == null)
                return localComment;

            UserConversations user = UserProvider.GetUserByIdentifier(localComment.Commentator);
            if (user == null)
                return localComment;

            UnityContainerCommon.GetContainer()
                .Resolve<IReactionOnCommentCategoryUpdater>(GetUserParameter(user))
                .Add(localComment.Id, Movie.Id, commentParentId, movieItemLiked.Id.Value, localComment.Commentator,
                     commentParent.Commentator, User.Id);
            return localComment;
        }

        public override void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId)
        {
            ElementBaseLiked movieItemLiked = GetElementLiked(elementId);

            // The reply is searched two levels deep, before the pushers take it away: first the
            // parent among the item's comments, then the reply among the parent's comments. A
            // missing parent or reply ends the call without touching activities.
            LocalComment commentParent = movieItemLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);
            LocalComment localComment = commentParent == null
                                            ? null
                                            : commentParent.Comments.FirstOrDefault(a => a.Id == commentId);

            new MovieLikedEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie.GetLink()).
                RemoveCommentFromComment(commentParentId, commentId);
            new MovieEvaluatorItemRepositoryPusher(User, movieItemLiked, Movie).
                RemoveCommentFromComment(commentParentId, commentId);

            Commit();

            if (!movieItemLiked.Id.HasValue)
                return;

            if (localComment == null)
                return;

            UserConversations user = UserProvider.GetUserByIdentifier(localComment.Commentator);
            if (user == null)
                return;

            UnityContainerCommon.GetContainer()
                .Resolve<IReactionOnCommentCategoryUpdater>(GetUserParameter(user))
                .Remove(commentId);
        }

        #endregion Comment

        #region Private Helper Methods

        /// <summary>
        /// Every action above starts here, so an id missing from this movie's critics throws before
        /// anything is written. Only items under MovieLiked.LocalCritics are searched.
        /// </summary>
        protected override ElementBaseLiked GetElementLiked(Guid elementId)
        {
            var movieItemLiked = MovieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
            if (movieItemLiked == null)
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));
            return movieItemLiked;
        }

        /// <summary>
        /// Unity matches the override by constructor parameter name, so each updater resolved here
        /// must take its member in a parameter named user.
        /// </summary>
        private static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }

        #endregion Private Helper Methods
    }
}
