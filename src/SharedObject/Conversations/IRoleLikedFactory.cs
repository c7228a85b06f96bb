/*
 * Creates RoleLiked objects, either empty or from a degree, a pattern and an Actor.
 */
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
    public interface IRoleLikedFactory
    {
        RoleLiked Create();

        RoleLiked Create(int degree, string pattern, Actor actor);
    }
}
