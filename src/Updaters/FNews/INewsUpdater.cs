/*
 * Applies an update for a given News item.
 */
using Common.SharedObject.ENews;

namespace Common.Updaters.FNews
{
    public interface INewsUpdater
    {
        void Update(News news);
    }
}
