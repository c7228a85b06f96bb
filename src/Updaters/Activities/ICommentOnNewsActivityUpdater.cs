/*
 * Records a comment on a news item by comment Guid, news and commentator; removal uses the comment
 * Guid.
 */
using Common.Datas.CollectionFactories.Activities;
using System;

namespace Common.Updaters.Activities
{
    public interface ICommentOnNewsActivityUpdater
    {
        void Add(Guid commentId, string newsId, string commentatorId);

        void Remove(Guid commentId);
    }
}
