/*
 * Builds the response for a like on a news item. The news comes from the news provider resolved in
 * the constructor, the liker comes from the user bulk loader, and the like is then located in the
 * news item's Likes. A missing news item or liker raises the typed NewsNotExistException or
 * UserNotExistException, while a vanished like is only logged and returns null.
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
    public class LikeOnNewsResponseBuilder : ActivityResponseBuilder
    {
        private readonly INewsProvider _newsProvider;

        public LikeOnNewsResponseBuilder(ILogger logger, ActivityData activity,
            System.Collections.Generic.ICollection<IActivitiesBulkLoader> loaders) : base(logger, activity, loaders)
        {
            // Resolved from the shared Unity container at construction, so it is ready before
            // CreateActivityResponse runs.
            _newsProvider = UnityContainerCommon.GetContainer().Resolve<INewsProvider>();
        }

        public override ActivityResponse CreateActivityResponse()
        {
            CheckArgumentNullException();

            var localActivity = ActivityData as LikeOnNewsData;
            if (localActivity == null)
            {
                throw new InvalidCastException("ActivityData");
            }

            IActivitiesBulkLoader userLoader = GetUserLoader();

            var news = _newsProvider.GetNews(localActivity.NewsId);
            if (news == null)
            {
                throw new NewsNotExistException(localActivity.NewsId);
            }

            var liker = userLoader.GetEntityItem(localActivity.LikerId) as UserConversations;
            if (liker == null)
            {
                throw new UserNotExistException(localActivity.LikerId);
            }

            // Matched on liker id alone, so the first like by that user in the list is taken.
            var like = news.Likes
                .FirstOrDefault(a => a.Liker == localActivity.LikerId);
            if (like != null)
            {
                // The raw news is wrapped in UserNews for the response, and the liker is reduced
                // through UserDataReducer.
                return new LikeOnNewsResponse(ActivityResponseFactory.Create(localActivity))
                {
                    News = new UserNews(news),
                    Liker = UserDataReducer.GetUser(liker),
                    Like = like,
                };
            }

            Logger.Error(string.Format("activity with {0} but related like does longer exist", localActivity.LikerId));
            return null;
        }
    }
}
