/*
 * Records and removes a user's activity for a comment on a role note, keeping User.Activities, the
 * saved user and the activity store aligned. The comment finder resolved under the RoleNote name
 * matches by comment Guid only.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public class CommentOnRoleNoteUpdater : UserActivityUpdater, ICommentOnRoleNoteUpdater
    {
        private readonly ICommentActivityFinder _activityFinder;

        public CommentOnRoleNoteUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ICommentActivityFinder>(CommentActivityType.RoleNote.ToString());
        }

        public void Add(Guid commentId, string movieId, Guid roleNoteId, string commentatorId, string roleNoterId)
        {
            // The role note's Guid goes into the RoleNote property; Add performs no lookup, so
            // repeated calls append further activities.
            var activity = new CommentOnRoleNoteData(ActivityFactory.Create(User.Id))
            {
                CommentId = commentId,
                MovieId = movieId,
                RoleNote = roleNoteId,
                CommentatorId = commentatorId,
                RoleNoterId = roleNoterId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid commentId)
        {
            var activity = _activityFinder.Find(User.Activities, commentId);

            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, commentId));

            UserUpdater.UpdateUser(User);

            // With no match the user is still saved, but there is no record id to delete, so the
            // method stops here.
            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
