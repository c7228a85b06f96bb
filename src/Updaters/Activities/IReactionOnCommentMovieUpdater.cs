/*
 * Records a reaction to a comment on a movie, with parent comment and both users; removal uses the
 * reaction Guid.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface IReactionOnCommentMovieUpdater
    {
        void Add(Guid reactionId, string movieId, Guid parentCommentId, string parentCommentatorUser, string reactionUserId);

        void Remove(Guid reactionId);
    }
}
