/*
 * Tracks comments on news items as user activities, keyed for removal by the comment's Guid. Add
 * appends and saves; Remove filters the list, saves the user, then deletes the stored record of
 * the first match found.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public class CommentOnNewsActivityUpdater : UserActivityUpdater, ICommentOnNewsActivityUpdater
    {
        private readonly ICommentActivityFinder _activityFinder;

        public CommentOnNewsActivityUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ICommentActivityFinder>(CommentActivityType.News.ToString());
        }

        public void Add(Guid commentId, string newsId, string commentatorId)
        {
            // Add always builds a new activity; a repeated commentId is not detected.
            var activity = new CommentOnNewsData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                NewsId = newsId,
                CommentatorId = commentatorId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid commentId)
        {
            // This is taken before RemoveAll. If several activities share this commentId, all of
            // them leave the list, yet only this one's id is removed from the store.
            var activity = _activityFinder.Find(User.Activities, commentId);

            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, commentId));

            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
