/*
 * Likes or unlikes a news item for a member and mirrors the change in that member's activity log.
 * Dependencies are resolved from the shared container at construction. Each call checks that the
 * news and the member exist, applies the like through the like builder, saves the news, then adds
 * or removes a like-on-news activity. Unlike the movie path, no per-member copy is kept.
 */
using Common.Containers;
using Common.Exceptions;
using Common.Providers.FNews;
using Common.Providers.Users;
using Common.Updaters.Notes;
using Unity;
using Unity.Resolution;
using Common.SharedObject.ENews;
using Common.Updaters.Activities;
using Common.Updaters.FNews;
using Common.Updaters.Likers;

namespace Common.Updaters.Movies
{
    public class NewsLiker : IEntityLiker
    {
        private readonly IUserProvider _userProvider;
        private readonly INewsUpdater _newsUpdater;
        private readonly INewsProvider _newsProvider;
        private readonly IElementLikeBuilder _elementLikeBuilder;

        public NewsLiker()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _newsProvider = container.Resolve<INewsProvider>();
            _elementLikeBuilder = container.Resolve<IElementLikeBuilder>();
            _newsUpdater = container.Resolve<INewsUpdater>();
        }

        public void Like(string liker, string entityId)
        {
            Action(liker, entityId, true);
        }

        public void Dislike(string liker, string entityId)
        {
            Action(liker, entityId, false);
        }

        private void Action(string liker, string entityId, bool toLike)
        {
            // The news is checked first; missing news throws NewsNotExistException and a missing
            // member throws UserNotExistException, both before any write.
            var news = _newsProvider.GetNews(entityId);
            if (news == null)
            {
                throw new NewsNotExistException(entityId);
            }

            var user = _userProvider.GetUserByIdentifier(liker);
            if (user == null)
            {
                throw new UserNotExistException(liker);
            }

            // The liker string, not the member's Id, is what both the like and the activity
            // record.
            _elementLikeBuilder.BuildLike(news, liker, toLike);
            _newsUpdater.Update(news);

            if (toLike)
            {
                UnityContainerCommon.GetContainer().Resolve<ILikeOnNewsActivityUpdater>(GetUserParameter(user))
                    .Add(entityId, liker);
            }
            else
            {
                UnityContainerCommon.GetContainer().Resolve<ILikeOnNewsActivityUpdater>(GetUserParameter(user))
                    .Remove(entityId, liker);
            }
        }

        /// <summary>
        /// Builds the Unity override for the constructor parameter named "user".
        /// </summary>
        private static ParameterOverride GetUserParameter(object user)
        {
            return new ParameterOverride("user", user);
        }
    }
}
