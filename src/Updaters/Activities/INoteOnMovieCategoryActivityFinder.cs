/*
 * Finds the activity for a note on a movie category by the category note Guid, with a
 * single-activity match test exposed as ActivityPredicate.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;

namespace Common.Updaters.Activities
{
    public interface INoteOnMovieCategoryActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid categoryNoteId);

        bool ActivityPredicate(ActivityData activity, Guid categoryNoteId);
    }
}
