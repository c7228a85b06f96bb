/*
 * Matches like-on-news activities whose NewsId and LikerId both equal the given values; any other
 * activity type fails the as-cast. Find returns the first such entry, or null when nothing matches
 * or the list is null.
 */
using Common.Datas.CollectionFactories.Activities;
using System.Collections.Generic;
using System.Linq;

namespace Common.Updaters.Activities
{
    public class LikeOnNewsActivityFinder : ILikeOnEnityActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, string newsId, string likerId)
        {
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, newsId, likerId));
        }

        public bool ActivityPredicate(ActivityData activity, string newsId, string likerId)
        {
            var likeActivity = activity as LikeOnNewsData;

            return likeActivity != null && likeActivity.NewsId == newsId && likeActivity.LikerId == likerId;
        }
    }
}
