/*
 * Records a like on a category note with movie, note, liker and noter ids; removal matches on the
 * note Guid and the liker.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface ILikeOnCategoryNoteActivityUpdater
    {
        void Add(string movieId, Guid categoryNoteId, string likerId, string catategoryNoterId);

        void Remove(Guid categoryNoteId, string liker);
    }
}
