/*
 * Keeps a user's like-on-news activities in step between User.Activities, the saved user and the
 * activity store, using the finder registered under the News like-activity name. Add appends a new
 * activity every time; Remove filters by news id and liker id.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Unity;

namespace Common.Updaters.Activities
{
    public class LikeOnNewsActivityUpdater : UserActivityUpdater, ILikeOnNewsActivityUpdater
    {
        private readonly ILikeOnEnityActivityFinder _activityFinder;

        public LikeOnNewsActivityUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ILikeOnEnityActivityFinder>(LikeOnEnityActivityType.News.ToString());
        }

        public void Add(string newsid, string likerId)
        {
            var activity = new LikeOnNewsData(ActivityFactory.Create(User.Id))
            {
                NewsId = newsid,
                LikerId = likerId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(string newsid, string likerId)
        {
            var activity = _activityFinder.Find(User.Activities, newsid, likerId);

            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, newsid, likerId));

            UserUpdater.UpdateUser(User);

            // Only the first match, captured before RemoveAll, has its stored record deleted; any
            // other matches are only dropped from the list.
            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
