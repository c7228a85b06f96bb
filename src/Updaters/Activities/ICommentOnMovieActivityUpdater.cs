/*
 * Records a comment on a movie by comment Guid, movie and commentator; removal uses the comment
 * Guid.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnMovieActivityUpdater
    {
        void Add(Guid commentId, string movieId, string commentatorId);

        void Remove(Guid commentId);
    }
}
