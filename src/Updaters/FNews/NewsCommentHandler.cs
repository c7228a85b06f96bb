/*
 * Adds and removes comments and replies on a news item, keeping the stored news and the
 * commentator's activity log in step. Each call loads the news through the provider, changes its
 * comment tree through the element comment builder, and writes the whole news back through the
 * news updater. Top-level comments also add or remove a comment-on-news activity. That activity
 * updater is resolved per call from the container, with the member passed as the "user"
 * constructor argument. Replies are looked up only among the news item's top-level comments and
 * touch no activity.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.Updaters.FNews;
using Common.Updaters.Notes;
using Evrifen.Service.Utilities;
using Unity;
using Unity.Resolution;
using Common.Providers.FNews;
using Common.Updaters.Activities;
using Common.Updaters.Comments;

namespace Common.Updaters.FNews
{
    public class NewsCommentHandler : IEntityCommentHandler
    {
        private readonly IElementCommentBuilder _elementCommentBuilder;
        private readonly ICommentFactory _commentFactory;
        private readonly INewsUpdater _newsUpdater;
        private readonly INewsProvider _newsProvider;
        private readonly IUserProvider _userProvider;

        /// <summary>
        /// Dependencies come from the shared Unity container, so what each interface resolves to
        /// depends on its registrations.
        /// </summary>
        public NewsCommentHandler()
        {
            var container = UnityContainerCommon.GetContainer();
            _elementCommentBuilder = container.Resolve<IElementCommentBuilder>();
            _commentFactory = container.Resolve<ICommentFactory>();
            _newsUpdater = container.Resolve<INewsUpdater>();
            _newsProvider = container.Resolve<INewsProvider>();
            _userProvider = container.Resolve<IUserProvider>();
        }

        public LocalComment AddComment(string commentator, string entityId, string comment)
        {
            // Empty strings are rejected with ArgumentNullException too, whenever
            // Utility.IsNullOrEmpty reports them.
            if (Utility.IsNullOrEmpty(commentator))
            {
                throw new ArgumentNullException(nameof(commentator));
            }

            if (Utility.IsNullOrEmpty(entityId))
            {
                throw new ArgumentNullException(nameof(entityId));
            }

            if (Utility.IsNullOrEmpty(comment))
            {
                throw new ArgumentNullException(nameof(comment));
            }

            // The member must exist before anything is written; an unknown identifier throws
            // UserNotExistException.
            var user = _userProvider.GetUserByIdentifier(commentator);
            if (user == null)
            {
                throw new UserNotExistException(commentator);
            }

            var news = _newsProvider.GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }

            // The member's Id, not the identifier passed in, is handed to the factory as the
            // author.
            var newsComment = _commentFactory.CreateComment(user.Id, comment);
            _elementCommentBuilder.AddComment(news, newsComment);

            // The news is saved before the activity is written, so a throw while recording the
            // activity leaves the comment stored.
            _newsUpdater.Update(news);

            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnNewsActivityUpdater>(GetUserParameter(user))
                .Add(newsComment.Id, entityId, newsComment.Commentator);

            return newsComment;
        }

        public void Remove(Guid id, string entityId)
        {
            if (Utility.IsNullOrEmpty(entityId))
            {
                throw new ArgumentNullException(nameof(entityId));
            }

            var news = _newsProvider.GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }

            // An id not among the top-level comments is treated as already removed, and the call
            // returns without writing.
            var newsComment = news.Comments?.FirstOrDefault(a => a.Id == id);
            if (newsComment == null)
            {
                return;
            }

            _elementCommentBuilder.RemoveComment(news, id);
            _newsUpdater.Update(news);

            // The author is found from the comment's Commentator; if no member matches, the
            // comment stays removed from the news but no activity is touched.
            var userComment = _userProvider.GetUserByIdentifier(newsComment.Commentator);
            if (userComment == null)
            {
                return;
            }

            UnityContainerCommon.GetContainer()
                .Resolve<ICommentOnNewsActivityUpdater>(GetUserParameter(userComment))
                .Remove(newsComment.Id);
        }

        public LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator,
            string comment)
        {
            if (Utility.IsNullOrEmpty(entityId))
            {
                throw new ArgumentNullException(nameof(entityId));
            }

            if (Utility.IsNullOrEmpty(comment))
            {
                throw new ArgumentNullException(nameof(comment));
            }

            var news = _newsProvider.GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }

            // Only top-level comments can be parents, so a reply's id given here throws.
            var commentOfParent = news.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (commentOfParent == null)
            {
                throw new Exception($"comment with {commentParentId} does longer exist");
            }

            var commentToComment = _commentFactory.CreateComment(commentator, comment);
            _elementCommentBuilder.AddComment(commentOfParent, commentToComment);

            _newsUpdater.Update(news);

            return commentToComment;
        }

        public void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId)
        {
            if (Utility.IsNullOrEmpty(entityId))
            {
                throw new ArgumentNullException(nameof(entityId));
            }

            var news = _newsProvider.GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }

            var newsComment = news.Comments?.FirstOrDefault(a => a.Id == commentParentId);
            if (newsComment == null)
            {
                throw new Exception($"comment with {commentParentId} does longer exist");
            }

            // The reply is removed from the parent's own comment list, then the whole news is
            // saved.
            _elementCommentBuilder.RemoveComment(newsComment, commentId);
            _newsUpdater.Update(news);
        }

        /// <summary>
        /// Builds the Unity override that fills a constructor parameter named "user" when an
        /// activity updater is resolved.
        /// </summary>
        private static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}
