/*
 * Records a reaction to a comment on a category note, with movie, parent comment, note and three
 * user ids; removal needs only the reaction Guid.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface IReactionOnCommentCategoryUpdater
    {
        void Add(Guid reactionId, string movieId, Guid commentParentId, Guid categoryNoteId, string reactionUserId, string commentatorParentId, string categoryNoterId);

        void Remove(Guid reactionId);
    }
}
