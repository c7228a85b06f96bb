/*
 * Adds a movie activity by movie id; removal goes through RemoveMovieActivity.
 */
namespace Common.Updaters.Activities
{
    public interface IAddMovieActivityUpdater
    {
        void Add(string movieId);

        void RemoveMovieActivity(string movieId);
    }
}
