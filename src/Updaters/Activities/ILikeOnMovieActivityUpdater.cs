/*
 * Adds or removes a like activity, identified by both the movie id and the liker id.
 */
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface ILikeOnMovieActivityUpdater
    {
        void Add(string movieId, string likerId);

        void Remove(string movieId, string likerId);
    }
}
