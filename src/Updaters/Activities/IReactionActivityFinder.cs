/*
 * Finds a reaction activity by its reaction Guid within a sequence, with a single-activity match
 * test exposed as ActivityPredicate.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;

namespace Common.Updaters.Activities
{
    public interface IReactionActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid reactionId);

        bool ActivityPredicate(ActivityData activity, Guid reactionId);
    }
}
