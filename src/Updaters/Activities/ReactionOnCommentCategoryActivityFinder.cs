/*
 * Matches a member's reaction to a comment on a category note. Only ReactionOnCommentCategoryData
 * entries with the given ReactionId pass ActivityPredicate. Find returns the first passing entry,
 * or null for a null sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentCategoryActivityFinder: IReactionActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid reactionId)
        {
            return activities?.FirstOrDefault(a => ActivityPredicate(a,reactionId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid reactionId)
        {
            var eventActivity = activity as ReactionOnCommentCategoryData;
            return eventActivity != null && eventActivity.ReactionId == reactionId;
        }
    }
}
