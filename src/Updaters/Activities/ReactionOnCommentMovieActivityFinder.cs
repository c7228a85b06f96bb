/*
 * Matches a member's reaction to a comment on a movie. Only ReactionOnCommentMovieData entries
 * whose ReactionId equals the given id pass ActivityPredicate. Find returns the first of them, or
 * null for a null sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class ReactionOnCommentMovieActivityFinder : IReactionActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid reactionId)
        {
            return activities?.FirstOrDefault(a => ActivityPredicate(a, reactionId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid reactionId)
        {
            var eventActivity = activity as ReactionOnCommentMovieData;
            return eventActivity != null && eventActivity.ReactionId == reactionId;
        }
    }
}
