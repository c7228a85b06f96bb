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
            var ln = activity as LikeOnNewsData;

            return ln != null && ln.NewsId == newsId && ln.LikerId == likerId;
        }
    }
}
