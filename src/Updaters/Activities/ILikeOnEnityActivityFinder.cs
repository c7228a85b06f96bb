/*
 * Finds a like activity on a generic entity by element id and liker id, with the single-activity
 * match test exposed as ActivityPredicate.
 */
using Common.Datas.CollectionFactories.Activities;
using System.Collections.Generic;

namespace Common.Updaters.Activities
{
    public interface ILikeOnEnityActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, string elementId, string likerId);

        bool ActivityPredicate(ActivityData activity, string elementId, string likerId);
    }
}
