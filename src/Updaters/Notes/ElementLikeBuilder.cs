using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    /// <summary>Adds the like of a member once, or takes all of that member's likes away.</summary>
    public class ElementLikeBuilder : IElementLikeBuilder
    {
        private readonly ILikeFactory _likeFactory = new LikeFactory();

        public void BuildLike(ILikeables element, string liker, bool toLike)
        {
            if (element.Likes == null) element.Likes = new List<Like>();

            if (!toLike)
            {
                element.Likes.RemoveAll(a => a.Liker == liker);
                return;
            }

            if (element.Likes.TrueForAll(a => a.Liker != liker))
            {
                element.Likes.Add(_likeFactory.Create(liker));
            }
        }
    }
}
