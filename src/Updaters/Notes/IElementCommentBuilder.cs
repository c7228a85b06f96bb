/*
 * Adds a LocalComment to any commentable element, or removes one from it by Guid.
 */
using Common.SharedObject;
using System;

namespace Common.Updaters.Notes
{
    public interface IElementCommentBuilder
    {
        void AddComment(ICommentables element, LocalComment localComment);

        void RemoveComment(ICommentables element, Guid commentId);
    }
}
