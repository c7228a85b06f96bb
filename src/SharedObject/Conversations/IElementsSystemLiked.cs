/*
 * Queries liked elements by degree: whether any exist, and their names for one degree or several.
 */
using System.Collections.Generic;

namespace Common.SharedObject.Conversations
{
    public interface IElementsSystemLiked
    {
        bool HasElements(int? degree = null);

        List<string> GetElements(int degree, List<string> tagsToRemoves = null);

        List<string> GetElements(List<int> degree);
    }
}
