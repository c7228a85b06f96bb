/*
 * Contract deriving a list of tag strings from given user tags and a Cinema.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public interface INoUserTagsBuilder
    {
        List<string> GetUserTags(List<string> userTags, Cinema movie);
    }
}
