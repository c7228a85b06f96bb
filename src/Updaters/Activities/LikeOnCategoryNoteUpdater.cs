/*
 * Adds and removes a user's like-on-category-note activity, identified for removal by the note's
 * Guid plus the liker's id. The finder is resolved from the Unity container without a name, unlike
 * the named comment and movie finders.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public class LikeOnCategoryNoteUpdater : UserActivityUpdater, ILikeOnCategoryNoteActivityUpdater
    {
        private readonly ILikeOnCategoryNoteActivityFinder _activityFinder;

        public LikeOnCategoryNoteUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ILikeOnCategoryNoteActivityFinder>();
        }

        public void Add(string movieId, Guid categoryNoteId, string likerId, string catategoryNoterId)
        {
            // Add appends without checking for an existing like, so the same liker liking twice
            // yields two activities.
            var activity = new LikeOnCategoryNoteData(ActivityFactory.Create(User.Id))
            {
                MovieId = movieId,
                CategoryNoteId = categoryNoteId,
                LikerId = likerId,
                CategoryNoterId = catategoryNoterId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid categoryNoteId, string liker)
        {
            var activity = _activityFinder.Find(User.Activities, categoryNoteId, liker);

            // All matches leave the list and the user is saved before the store is touched; only
            // the first match's id is deleted there.
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, categoryNoteId, liker));

            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
