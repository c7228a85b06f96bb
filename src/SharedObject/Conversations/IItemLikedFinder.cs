/*
 * Looks up a liked element by movie URL and element Guid.
 */
using System;

namespace Common.SharedObject.Conversations
{
    public interface IItemLikedFinder
    {
        ElementBaseLiked Find(string movieUrl, Guid elementId);
    }
}
