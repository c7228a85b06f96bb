/*
 * Matches a member's reaction to a comment on a role note. ActivityPredicate passes only
 * ReactionOnCommentRoleNoteData entries with the given ReactionId. Find returns the first such
 * entry, or null when the sequence is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentRoleNoteActivityFinder:IReactionActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid reactionId)
        {
            return activities?.FirstOrDefault(a => ActivityPredicate(a, reactionId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid reactionId)
        {
            var eventActivity = activity as ReactionOnCommentRoleNoteData;
            return eventActivity != null && eventActivity.ReactionId == reactionId;
        }
    }
}
