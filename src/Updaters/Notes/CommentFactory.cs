using System;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public class CommentFactory : ICommentFactory
    {
        public LocalComment CreateComment(string commentator, string comment)
        {
            return new LocalComment
            {
                Id = Guid.NewGuid(),
                Commentator = commentator,
                Comment = comment,
                Date = DateTime.Now
            };
        }
    }
}
