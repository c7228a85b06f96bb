/*
 * Finds, in a sequence of activity records, the first add-as-favorite record for a given movie id;
 * a null sequence yields null.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public class AddAsFavoriteMovieActivityFinder : IMovieActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, string movieId)
        {
            return activities?.FirstOrDefault(a => ActivityPredicate(a, movieId));
        }

        public bool ActivityPredicate(ActivityData activity, string movieId)
        {
            // Records of any other activity type fail the cast and never match.
            var activityData = activity as AddAsFavoriteMovieData;
            return activityData != null && activityData.MovieId == movieId;
        }
    }
}
