/*
 * Finds a MovieLiked from a user id string and a second id string.
 */
using Common.SharedObject.Conversations;

namespace Common.Notes.Patterns
{
    public interface IMovieLikedByUserIdFinder
    {
        MovieLiked Find(string userid, string id);
    }
}
