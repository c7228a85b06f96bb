/*
 * Finds the comment activity matching a comment Guid in a sequence, and exposes the
 * single-activity match test as ActivityPredicate so callers can filter with it too.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;

namespace Common.Updaters.Activities
{
    public interface ICommentActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, Guid commentId);

        bool ActivityPredicate(ActivityData activity, Guid commentId);
    }
}
