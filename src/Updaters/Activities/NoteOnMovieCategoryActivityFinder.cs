/*
 * Finds a member's activity for one category note: Find returns the first entry that
 * ActivityPredicate accepts. The predicate accepts only NoteOnMovieCategoryData entries whose
 * CategoryNoteId equals the given id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class NoteOnMovieCategoryActivityFinder:INoteOnMovieCategoryActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid categoryNoteId)
        {
            // A null sequence gives null rather than throwing.
            return activities?.FirstOrDefault(a => ActivityPredicate(a, categoryNoteId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid categoryNoteId)
        {
            var eventActivity = activity as NoteOnMovieCategoryData;
            return eventActivity != null
                 && eventActivity.CategoryNoteId == categoryNoteId;
        }
    }
}
