/*
 * Records and withdraws a member's note on a movie category as an activity. It keeps two places in
 * step: the member's own activity list, saved through UserUpdater, and the separate activity
 * store. Add reuses the activity already held for the note id or builds a new one. It puts the
 * activity at the end of the list, then saves the member before writing the activity. Remove
 * always saves the member and deletes from the store only when a match was found.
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
    public class NoteOnMovieCategoryUpdater : UserActivityUpdater, INoteOnMovieCategoryActivityUpdater
    {
        private readonly INoteOnMovieCategoryActivityFinder _activityFinder;
        public NoteOnMovieCategoryUpdater(UserConversations user):base(user)
        {
            _activityFinder = UnityContainerCommon.GetContainer().Resolve<INoteOnMovieCategoryActivityFinder>();
        }

        public void Add(string movieId,Guid categoryNoteId,string catategoryNoterId)
        {
            var activity = _activityFinder.Find(User.Activities,categoryNoteId);

            if (activity != null)
            {
                // The found activity is taken out and re-added below, so the list holds it once,
                // now at the end. Its stored movie and noter ids stay as first recorded.
                User.Activities.RemoveAll(a => a.Id == activity.Id);
            }

            if(activity==null)
                activity = new NoteOnMovieCategoryData(ActivityFactory.Create(User.Id))
                { MovieId = movieId, CategoryNoteId = categoryNoteId, CategoryNoterId = catategoryNoterId };

            User.Activities.Add(activity);

            UserUpdater.UpdateUser(User);
            ActivityUpdater.Add(activity);

        }
        public void Remove(Guid categoryNoteId)
        {
            var activity = _activityFinder.Find(User.Activities,categoryNoteId);
            // All matching entries go, not just the first, but only the first one found is deleted
            // from the store below.
            User.Activities.RemoveAll(a => _activityFinder.ActivityPredicate(a,categoryNoteId));
            UserUpdater.UpdateUser(User);

            if (activity == null)
                return;

            ActivityUpdater.Remove(activity.Id);
        }
    }
}
