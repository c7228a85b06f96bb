/*
 * Locates a comment-on-category-note activity by the comment's Guid. The as-cast rejects any other
 * activity type and any null entry, and a CommentOnCategoryNoteData matches when its CommentId
 * equals the Guid; Find returns the first match, or null, also for a null list.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Updaters.Activities
{
    public class CommentOnCategoryNoteActivityFinder : ICommentActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid commentId)
        {
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, commentId));
        }

        public bool ActivityPredicate(ActivityData activity, Guid commentId)
        {
            var commentActivity = activity as CommentOnCategoryNoteData;

            if (commentActivity != null)
            {
                return commentActivity.CommentId == commentId;
            }

            return false;
        }
    }
}
