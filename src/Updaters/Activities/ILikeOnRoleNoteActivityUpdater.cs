/*
 * Records a like on a role note; adding also takes the noter id, while removal matches on movie
 * id, note Guid and liker.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface ILikeOnRoleNoteActivityUpdater
    {
        void Add(string movieId, Guid roleNoteId, string likerId, string roleNoterId);

        void Remove(string movieId, Guid roleNoteId, string likerId);
    }
}
