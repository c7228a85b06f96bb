/*
 * Records a reaction to a comment on a role note; here the role noter id comes before the parent
 * commentator id, the reverse of the category-note variant.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface IReactionOnCommentRoleNoteUpdater
    {
        void Add(Guid reactionid, string movieId, Guid commentParentId, Guid roleNoteId, string reactionUserId, string roleNoterId, string commentatorParentId);

        void Remove(Guid reactionid);
    }
}
