/*
 * Finds a member's activity for one role note. ActivityPredicate accepts only NoteOnMovieRoleData
 * entries whose RoleNote equals the given id, and Find returns the first such entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class NoteOnMovieRoleActivityFinder: INoteOnMovieRoleActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid roleNoteId)
        {
            // A null sequence yields null; when several entries match, the earliest wins.
            return activities?.FirstOrDefault(a => ActivityPredicate(a, roleNoteId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid roleNoteId)
        {
            var eventActivity = activity as NoteOnMovieRoleData;
            return eventActivity != null
                 && eventActivity.RoleNote == roleNoteId;
        }
    }
}
