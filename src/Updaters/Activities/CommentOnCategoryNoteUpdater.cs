/*
 * Records a comment made on a category note as an activity of the user and removes it again by the
 * comment's Guid. Each change goes first to User.Activities, then the user is saved through
 * UserUpdater, then the activity record is written or deleted through ActivityUpdater.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public class CommentOnCategoryNoteUpdater : UserActivityUpdater, ICommentOnCategoryNoteUpdater
    {
        private readonly ICommentActivityFinder _activityFinder;

        public CommentOnCategoryNoteUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ICommentActivityFinder>(CommentActivityType.CategoryNote.ToString());
        }

        public void Add(Guid commentId, string movieId, Guid categoryNoteId, string commentatorId, string catategoryNoterId)
        {
            // Unlike the movie-list updaters, Add does no lookup, so calling it twice with one
            // commentId appends a second activity.
            var activity = new CommentOnCategoryNoteData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                MovieId = movieId,
                CategoryNoteId = categoryNoteId,
                CommentatorId = commentatorId,
                CategoryNoterId = catategoryNoterId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid commentId)
        {
            // This is looked up before RemoveAll so that its id is still reachable for the store
            // deletion.
            var activity = _activityFinder.Find(User.Activities, commentId);

            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, commentId));

            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
