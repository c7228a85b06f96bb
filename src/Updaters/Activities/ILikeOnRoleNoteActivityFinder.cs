/*
 * Finds the like activity on a role note; unlike the category-note finder, matching also takes the
 * movie id beside the note Guid and the liker.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;

namespace Common.Updaters.Activities
{
    public interface ILikeOnRoleNoteActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, string movieId, Guid roleNoteId, string likerId);

        bool ActivityPredicate(ActivityData activity, string movieId, Guid roleNoteId, string likerId);
    }
}
