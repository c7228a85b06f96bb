using System;
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public class ElementCommentBuilder : IElementCommentBuilder
    {
        public void AddComment(ICommentables element, LocalComment localComment)
        {
            if (element.Comments == null) element.Comments = new List<LocalComment>();
            element.Comments.Add(localComment);
        }

        public void RemoveComment(ICommentables element, Guid commentId)
        {
            element.Comments?.RemoveAll(a => a.Id == commentId);
        }
    }
}
