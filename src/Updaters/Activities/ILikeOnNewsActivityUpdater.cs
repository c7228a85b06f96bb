/*
 * Adds or removes a like activity, identified by both the news id and the liker id.
 */
using Common.Datas.CollectionFactories.Activities;

namespace Common.Updaters.Activities
{
    public interface ILikeOnNewsActivityUpdater
    {
        void Add(string newsId, string likerId);

        void Remove(string newsId, string likerId);
    }
}
