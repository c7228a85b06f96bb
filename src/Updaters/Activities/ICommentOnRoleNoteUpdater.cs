/*
 * Records a comment on a role note with movie, note, commentator and noter ids; removal needs only
 * the comment Guid.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnRoleNoteUpdater
    {
        void Add(Guid commentId, string movieId, Guid roleNoteId, string commentatorId, string roleNoterId);

        void Remove(Guid commentId);
    }
}
