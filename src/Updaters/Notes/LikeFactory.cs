using System;
using Common.SharedObject;

namespace Common.Updaters.Notes
{
    public class LikeFactory : ILikeFactory
    {
        public Like Create(string liker)
        {
            return new Like { Liker = liker, Date = DateTime.Now };
        }
    }
}
