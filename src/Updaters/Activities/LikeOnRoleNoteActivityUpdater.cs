/*
 * Adds and removes a user's like-on-role-note activity, matched for removal on movie id, role note
 * Guid and liker id together. The finder comes from the Unity container's default registration for
 * its interface.
 */
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using System;
using Unity;

namespace Common.Updaters.Activities
{
    public class LikeOnRoleNoteActivityUpdater : UserActivityUpdater, ILikeOnRoleNoteActivityUpdater
    {
        private readonly ILikeOnRoleNoteActivityFinder _activityFinder;

        public LikeOnRoleNoteActivityUpdater(UserConversations user)
            : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<ILikeOnRoleNoteActivityFinder>();
        }

        public void Add(string movieId, Guid roleNoteId, string likerId, string roleNoterId)
        {
            // The role note Guid is stored in RoleNote, the property the finder compares; Add does
            // no lookup, so repeated likes append duplicates.
            var activity = new LikeOnRoleNoteData(ActivityFactory.Create(User.Id))
            {
                MovieId = movieId,
                RoleNote = roleNoteId,
                LikerId = likerId,
                RoleNoterId = roleNoterId
            };

            User.Activities.Add(activity);
            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);
        }

        public void Remove(string movieId, Guid roleNoteId, string likerId)
        {
            // This is read before RemoveAll so that its id stays available for the store deletion
            // that follows the user save.
            var activity = _activityFinder.Find(User.Activities, movieId, roleNoteId, likerId);

            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a, movieId, roleNoteId, likerId));

            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
