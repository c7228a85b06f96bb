/*
 * Finds the activity for a note on a movie role by role note Guid; ActivityPredicate tests one
 * activity at a time.
 */
using System;
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface INoteOnMovieRoleActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid roleNoteId);

        bool ActivityPredicate(ActivityData activity, Guid roleNoteId);
    }
}
