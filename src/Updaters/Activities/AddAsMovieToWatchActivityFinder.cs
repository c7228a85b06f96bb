/*
 * Picks out a user's to-watch activity for one movie, which the matching updater uses both to look
 * up and to filter. Only AddAsMovieToWatchData with an equal MovieId matches; Find returns the
 * first match, or null for no match or a null list.
 */
using Common.Datas.CollectionFactories.Activities;
using System.Collections.Generic;
using System.Linq;

namespace Common.Updaters.Activities
{
    public class AddAsMovieToWatchActivityFinder : IMovieActivityFinder
    {
        public ActivityData Find(IEnumerable<ActivityData> activities, string movieId)
        {
            if (activities == null)
            {
                return null;
            }

            return activities.FirstOrDefault(a => ActivityPredicate(a, movieId));
        }

        public bool ActivityPredicate(ActivityData activity, string movieId)
        {
            var addMovieActivity = activity as AddAsMovieToWatchData;

            if (addMovieActivity != null)
            {
                return addMovieActivity.MovieId == movieId;
            }

            return false;
        }
    }
}
