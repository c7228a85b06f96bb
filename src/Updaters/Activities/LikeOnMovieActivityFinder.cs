using Common.Datas.CollectionFactories.Activities;
using System.Collections.Generic;
using System.Linq;

namespace Common.Updaters.Activities
{
    public class LikeOnMovieActivityFinder : ILikeOnEnityActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, string movieId, string likerId)
        {
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, movieId, likerId));
        }

        public bool ActivityPredicate(ActivityData activity, string movieId, string likerId)
        {
            var lm = activity as LikeOnMovieData;

            return lm != null && lm.MovieId == movieId && lm.LikerId == likerId;
        }
    }
}
