/*
 * Records a comment on a category note with movie, note, commentator and noter ids; removal needs
 * only the comment Guid.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnCategoryNoteUpdater
    {
        void Add(Guid commentId, string movieId, Guid categoryNoteId, string commentatorId, string catategoryNoterId);

        void Remove(Guid commentId);
    }
}
