/*
 * Finds a like-on-category-note activity by the liked note's Guid together with the liker's id, so
 * likes by different users on the same note stay distinct. All three conditions must hold; Find
 * returns the first match, or null for a null list or no match.
 */
using Common.Datas.CollectionFactories.Activities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Updaters.Activities
{
    public class LikeOnCategoryNoteActivityFinder : ILikeOnCategoryNoteActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, Guid categoryNoteId, string liker)
        {
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, categoryNoteId, liker));
        }

        public bool ActivityPredicate(ActivityData activity, Guid categoryNoteId, string liker)
        {
            var likeActivity = activity as LikeOnCategoryNoteData;

            return likeActivity != null && likeActivity.CategoryNoteId == categoryNoteId && likeActivity.LikerId == liker;
        }
    }
}
