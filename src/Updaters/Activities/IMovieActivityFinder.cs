/*
 * Finds a movie-related activity by movie id within a sequence, with the single-activity match
 * test exposed as ActivityPredicate.
 */
using Common.Datas.CollectionFactories.Activities;
using System.Collections.Generic;

namespace Common.Updaters.Activities
{
    public interface IMovieActivityFinder
    {
        ActivityData Find(IEnumerable<ActivityData> activities, string movieId);

        bool ActivityPredicate(ActivityData activity, string movieId);
    }
}
