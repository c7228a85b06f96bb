/*
 * Finds the like activity a given liker placed on a category note; both the search and the
 * single-activity predicate take the note Guid and the liker.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;

namespace Common.Updaters.Activities
{
    public interface ILikeOnCategoryNoteActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid categoryNoteId, string liker);

        bool ActivityPredicate(ActivityData activity, Guid categoryNoteId, string liker);
    }
}
