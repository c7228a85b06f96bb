/*
 * Builds the response for a comment left on a news item. The news comes straight from the news
 * provider resolved from the container, while the commentator comes from the preloaded user
 * loader. A missing news item or commentator throws, but a deleted comment is only logged and
 * yields null, so callers must tolerate null responses.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Core.Activities.BulkLoaders;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.Exceptions;
using Common.Providers.FNews;
using Common.SharedObject;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class CommentOnNewsResponseBuilder : ActivityResponseBuilder
    {
        private readonly INewsProvider _newsProvider;

        public CommentOnNewsResponseBuilder(ILogger logger, ActivityData activity, System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders)
            : base(logger, activity, loaders)
        {
            _newsProvider = UnityContainerCommon.GetContainer().Resolve<INewsProvider>();
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as CommentOnNewsData;
            if (localActivity == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            IActivitiesBulkLoader userLoader = GetUserLoader();

            // News is not taken from a bulk loader, so every call asks the provider for its own
            // news item.
            var news = _newsProvider.GetNews(localActivity.NewsId);
            if (news == null)
            {
                throw new NewsNotExistException(localActivity.NewsId);
            }

            var commentator = userLoader.GetEntityItem(localActivity.CommentatorId) as UserConversations;
            if (commentator == null)
            {
                throw new Exception(string.Format("user with {0} does longer exist", localActivity.CommentatorId));
            }

            // The comment is matched by its id inside the news item's own Comments list; if
            // several comments share that id, the first one is used.
            var comment = news.Comments
                .FirstOrDefault(a => a.Id == localActivity.CommentId);
            if (comment != null)
            {
                return new CommentOnNewsResponse(ActivityResponseFactory.Create(localActivity))
                {
                    News = new UserNews(news),
                    Commentator = UserDataReducer.GetUser(commentator),
                    Comment = comment,
                };
            }

            // Null here marks a stale activity rather than an error, so the reason goes to the log
            // instead of being thrown.
            Logger.Error(string.Format("activity with {0} but related comment does longer exist",
                localActivity.CommentId));
            return null;
        }
    }
}
