/*
 * Actions on a note entity: set a description, like it, and add, remove, like or nest comments,
 * with replies addressed through the parent comment Guid.
 */
using Common.SharedObject;
using System;

namespace Common.Updaters.Notes
{
    public interface IEntityNoteActionor
    {
        void AddDescription(string description);

        void Like(string liker, bool toLike);

        void AddComment(LocalComment localComment);

        void RemoveComment(Guid commentId);

        void LikeComment(Guid commentId, string liker, bool toLike);

        void AddCommentToComment(Guid commentId, LocalComment localComment);

        /// <summary>
        /// The parent Guid comes first here, the reverse of the order in IEntityCommentHandler.
        /// </summary>
        void RemoveCommentFromComment(Guid commentParentId, Guid commentId);
    }
}
