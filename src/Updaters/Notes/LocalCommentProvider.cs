using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    /// <summary>Finds comments among those of an element and their replies, at any depth.</summary>
    public class LocalCommentProvider : ILocalCommentProvider
    {
        private readonly ICommentables _commentables;

        public LocalCommentProvider(ICommentables commentables)
        {
            _commentables = commentables;
        }

        public LocalComment GetComment(Guid commentId)
        {
            return GetAll(_commentables).FirstOrDefault(a => a.Id == commentId);
        }

        public List<LocalComment> GetComments(string commentator)
        {
            return GetAll(_commentables).Where(a => a.Commentator == commentator).ToList();
        }

        private static IEnumerable<LocalComment> GetAll(ICommentables commentables)
        {
            return (commentables?.Comments ?? new List<LocalComment>())
                .SelectMany(a => new[] { a }.Concat(GetAll(a)));
        }
    }
}
