/*
 * Records a user's notes on an actor's role in a movie, and the likes and comments on those notes.
 * Each operation finds or builds the role element and pushes the same change through two pushers,
 * one built with the movie's link and one with the movie object. It then saves with Commit, or
 * with Note for new and described notes. Last, it writes a social activity through an updater that
 * is resolved from the Unity container with a user injected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.PersonBases;
using Common.Updaters.Activities;
using Common.Updaters.Notes;
using NLog;
using Evrifen.Service.Utilities;
using Unity;
using Unity.Resolution;

namespace Common.Notes
{
    public class MovieActorNoter : MovieElementNoter
    {
        #region Init

        public MovieActorNoter(string identifier, string movieUrl)
            : base(identifier, movieUrl)
        {
            _roleLikedFactory = UnityContainerCommon.GetContainer().Resolve<IRoleLikedFactory>();
            // The finder is resolved by its registration name IdentifierRoleLiked, with the
            // constructor argument named identifier replaced by this noter's identifier.
            ItemLikedFinder = UnityContainerCommon
                .GetContainer()
                .Resolve<IItemLikedFinder>(ItemLikedFinderType.IdentifierRoleLiked.ToString(), new ParameterOverride("identifier", identifier));
            _moviePersonFinder = new MoviePersonFinder(Movie);
        }

        #endregion

        #region Properties

        private readonly IRoleLikedFactory _roleLikedFactory;
        private readonly IMoviePersonFinder _moviePersonFinder;

        #endregion Properties

        /// <summary>
        /// degree must be non-zero, pattern non-empty, and args must hold at least one item.
        /// args[0].ToString() becomes the actor link, so Note(null, 3, p, link) builds a new role
        /// for that actor, while a non-null elementId reuses the existing role.
        /// </summary>
        public override ElementBaseLiked Note(Guid? elementId, int degree, string pattern, params object[] args)
        {
            if (degree == 0)
            {
                throw new ArgumentNullException("degree");
            }

            if (Utility.IsNullOrEmpty(pattern))
            {
                throw new ArgumentNullException("pattern");
            }

            if (args == null || !args.Any())
            {
                throw new ArgumentNullException("args");
            }

            // The builder gets this class's logger through the constructor argument named logger;
            // RoleLikedBuilder falls back to its own logger if given null.
            IRoleLikedBuilder roleLikedBuilder = UnityContainerCommon.GetContainer().Resolve<IRoleLikedBuilder>(new ParameterOverride("logger", LogManager.GetCurrentClassLogger()));
            RoleLiked roleLiked = roleLikedBuilder.Build(User, elementId, Movie, degree, pattern, args[0].ToString());

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, roleLiked, Movie.GetLink()).Push();
            new MovieEvaluatorActorGamesRepositoryPusher(User, roleLiked, Movie).Push();

            // A new note is saved through Note(degree) on the base class rather than Commit.
            Note(degree);

            // The activity below needs the role's id, so a role still without one throws here,
            // after the pushes and the save.
            if (!roleLiked.Id.HasValue)
            {
                throw  new Exception(string.Format("{0} cannot be null", roleLiked.Id));
            }

            UnityContainerCommon.GetContainer().Resolve<INoteOnMovieRoleUpdater>(GetUserParameter(User)).Add(Movie.Id, roleLiked.Id.Value, User.Id);
            return roleLiked;
        }

        /// <summary>
        /// The element must already be in MovieLiked.Roles or GetElementLiked throws before
        /// anything is pushed. The description is saved with Note(0), and no activity is written.
        /// </summary>
        public override void AddDescriptionToNote(Guid elementId, string description)
        {
            var elementLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink())
                .AddDescription(description);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie)
                .AddDescription(description);

            Note(0);
        }

        /// <summary>
        /// The change is committed before the activity is written. The updater is resolved for the
        /// liker rather than the note's owner, while the owner's id is still passed as the last
        /// argument.
        /// </summary>
        public override void LikeNote(Guid elementId, string liker)
        {
            var elementLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink())
                .Like(liker, true);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie)
                .Like(liker, true);
            Commit();

            var user = UserProvider.GetUserByIdentifier(liker);
            UnityContainerCommon.GetContainer()
                .Resolve<ILikeOnRoleNoteActivityUpdater>(GetUserParameter(user))
                .Add(Movie.Id, elementId, liker, User.Id);
        }

        /// <summary>
        /// Mirrors LikeNote with false: it commits, then removes the liker's activity by movie id,
        /// element id and liker.
        /// </summary>
        public override void DisLikeNote(Guid elementId, string liker)
        {
            var elementLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink())
                .Like(liker, false);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie)
                .Like(liker, false);
            Commit();

            var user = UserProvider.GetUserByIdentifier(liker);
            UnityContainerCommon.GetContainer()
                .Resolve<ILikeOnRoleNoteActivityUpdater>(GetUserParameter(user))
                .Remove(Movie.Id, elementId, liker);
        }

        /// <summary>
        /// One LocalComment goes to both pushers, so both sides hold the same comment id. The
        /// activity is written only when the role has an id, with the updater bound to the
        /// commentator.
        /// </summary>
        public override LocalComment AddCommentToNote(Guid elementId, string commentator, string comment)
        {
            var elementLiked = GetElementLiked(elementId);
            var localComment = CommentFactory.CreateComment(commentator, comment);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink()).AddComment(localComment);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie).AddComment(localComment);
            Commit();

            if (elementLiked.Id != null)
            {
                var commentatorConversation = UserProvider.GetUserByIdentifier(localComment.Commentator);
                UnityContainerCommon.GetContainer()
                    .Resolve<ICommentOnRoleNoteUpdater>(GetUserParameter(commentatorConversation))
                    .Add(localComment.Id, Movie.Id, elementLiked.Id.Value, localComment.Commentator, User.Id);
            }

            return localComment;
        }

        public override void RemoveCommentFromNote(Guid elementId, Guid commentId)
        {
            var elementLiked = GetElementLiked(elementId);
            // The comment is read before its removal is pushed, so its commentator is still known
            // for the activity cleanup. An unknown id leaves it null, and then only the removal
            // happens.
            var comment = elementLiked.Comments.FirstOrDefault(a => a.Id == commentId);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink()).RemoveComment(commentId);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie).RemoveComment(commentId);
            Commit();
            
            if (!elementLiked.Id.HasValue)
            {
                return;
            }

            if (comment == null)
            {
                return;
            }

            var commentatorConversation = UserProvider.GetUserByIdentifier(comment.Commentator);
            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnRoleNoteUpdater>(GetUserParameter(commentatorConversation))
                .Remove(commentId);
        }

        public override void LikeComment(Guid elementId, Guid commentId, string liker)
        {
            var elementLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink())
                .LikeComment(commentId, liker,true);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie)
                .LikeComment(commentId, liker, true);

            Commit();
        }

        public override void DisLikeComment(Guid elementId, Guid commentId, string liker)
        {
            var elementLiked = GetElementLiked(elementId);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink())
                .LikeComment(commentId, liker, false);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie)
                .LikeComment(commentId, liker, false);

            Commit();
        }

        /// <summary>
        /// Always returns the new reply. The activity also needs the role's id, a parent found
        /// among the note's top-level Comments (a reply to a reply finds none), and a known
        /// commentator. If any is missing, the reply is still saved but no activity is recorded.
        /// </summary>
        public override LocalComment AddCommentToComment(Guid elementId, Guid commentParentId, string commentator, string comment)
        {
            var elementLiked = GetElementLiked(elementId);
            var localComment = CommentFactory.CreateComment(commentator, comment);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink()).AddCommentToComment(commentParentId, localComment);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie).AddCommentToComment(commentParentId, localComment);
            Commit();

            if (!elementLiked.Id.HasValue)
            {
                return localComment;
            }

            var parentComment = elementLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);
            if (parentComment == null)
            {
                return localComment;
            }

            var commentatorConversation = UserProvider.GetUserByIdentifier(localComment.Commentator);
            if (commentatorConversation == null)
            {
                return localComment;
            }

            UnityContainerCommon.GetContainer()
                .Resolve<IReactionOnCommentRoleNoteUpdater>(GetUserParameter(commentatorConversation))
                .Add(localComment.Id, Movie.Id, commentParentId, elementLiked.Id.Value, localComment.Commentator, User.Id, parentComment.Commentator);

           return localComment;
        }

        /// <summary>
        /// The parent and the reply are read before the pushers run. A missing parent makes the
        /// null-conditional leave comment null, so after the commit the activity step is skipped.
        /// </summary>
        public override void RemoveCommentFromComment(Guid elementId, Guid commentParentId, Guid commentId)
        {
            var elementLiked = GetElementLiked(elementId);
            var parentComment = elementLiked.Comments.FirstOrDefault(a => a.Id == commentParentId);
            var comment = parentComment?.Comments.FirstOrDefault(a => a.Id == commentId);

            new MovieLikedEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie.GetLink()).RemoveCommentFromComment(commentParentId, commentId);
            new MovieEvaluatorActorGamesRepositoryPusher(User, elementLiked, Movie).RemoveCommentFromComment(commentParentId, commentId);

            Commit();

            if (!elementLiked.Id.HasValue)
            {
                return;
            }

            if (comment == null)
            {
                return;
            }

            var commentatorConversation = UserProvider.GetUserByIdentifier(comment.Commentator);
            if (commentatorConversation == null)
            {
                return;
            }

            UnityContainerCommon.GetContainer()
                .Resolve<IReactionOnCommentRoleNoteUpdater>(GetUserParameter(commentatorConversation))
                .Remove(commentId);
        }

        /// <summary>
        /// Every note operation above starts here, so an id that matches no role fails with an
        /// exception before anything is pushed.
        /// </summary>
        protected override ElementBaseLiked GetElementLiked(Guid elementId)
        {
            var roleLiked = MovieLiked.Roles.FirstOrDefault(a => a.Id == elementId);
            if (roleLiked == null)
            {
                throw new ArgumentNullException(string.Format("element with {0} does longer exist.", elementId));
            }

            return roleLiked;
        }


        /// <summary>
        /// Binds the resolved updater's constructor argument named user. For LikeNote this is the
        /// liker, and for the comment methods it is the commentator.
        /// </summary>
        private static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }

    }
}
