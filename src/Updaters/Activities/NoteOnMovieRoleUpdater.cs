/*
 * Records and withdraws a member's note on a movie role, mirroring the category-note updater. The
 * finder, resolved from the container, locates any activity already held for the role note id. Add
 * moves an existing activity to the end of the member's list or creates a new one. It then saves
 * the member and writes the activity to the store, in that order. Remove strips the member's list
 * and saves it, then deletes the stored activity if one was found.
 */
using System;
using System.Collections.Generic;
using Common.Containers;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Common.Updaters.Users;
using Unity;

namespace Common.Updaters.Activities
{
    public class NoteOnMovieRoleUpdater : UserActivityUpdater, INoteOnMovieRoleUpdater
    {
        private readonly INoteOnMovieRoleActivityFinder _activityFinder;
        public NoteOnMovieRoleUpdater(UserConversations user) : base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<INoteOnMovieRoleActivityFinder>();
        }

        public void Add(string movieId, Guid roleNoteId, string roleNoterId)
        {
            var activity = _activityFinder.Find(User.Activities, roleNoteId);

            if (activity != null)
            {
                // Removing by Id before the Add below keeps a single entry for this role note. The
                // reused activity keeps its original movie and noter ids.
                User.Activities.RemoveAll(a => a.Id == activity.Id);

            }

            if (activity == null)
                activity = new NoteOnMovieRoleData(ActivityFactory.Create(User.Id))
                {
                    MovieId = movieId, RoleNote = roleNoteId,
                    RoleNoterId = roleNoterId
                };

            User.Activities.Add(activity);

            UserUpdater.UpdateUser(User);

            ActivityUpdater.Add(activity);
        }

        public void Remove(Guid roleNoteId)
        {
            var activity = _activityFinder.Find(User.Activities, roleNoteId);
            // The id is looked up before the list is cleared; after RemoveAll, the Find call would
            // no longer see it.
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a,roleNoteId));
            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
