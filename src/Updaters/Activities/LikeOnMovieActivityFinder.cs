/*
 * Matches a like-on-movie activity on both the movie id and the liker id, using ordinary string
 * equality, so two likers of one movie give separate entries. Find yields the first match or null,
 * including for a null list.
 */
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
            var likeActivity = activity as LikeOnMovieData;

            return likeActivity != null && likeActivity.MovieId == movieId && likeActivity.LikerId == likerId;
        }
    }
}
