/*
 * Adds and removes comments on an entity and replies under a parent comment; both add calls return
 * the created LocalComment, and removals work by Guid plus entity id.
 */
using Common.SharedObject;
using System;

namespace Common.Updaters.Comments
{
    public interface IEntityCommentHandler
    {
        LocalComment AddComment(string identifier, string entityId, string comment);

        void Remove(Guid id, string entityId);

        LocalComment AddCommentToComment(string entityId, Guid commentParentId, string commentator, string comment);

        /// <summary>
        /// Here the comment Guid comes before the parent Guid, the reverse of
        /// IEntityNoteActionor.RemoveCommentFromComment.
        /// </summary>
        void RemoveCommentFromComment(Guid commentId, Guid commentParentId, string entityId);
    }

}
