/*
 * Builds ElementLiked entities from a name, with degree, image and pattern added by the wider
 * overloads.
 */
using Common.Updaters.Movies;

namespace Common.SharedObject.Conversations
{
    public interface IElementLikedEntityFactory
    {
        ElementLiked Create(string name, int degree, string image, string pattern);

        ElementLiked Create(string name, int degree);

        ElementLiked Create(string name);
    }
}
