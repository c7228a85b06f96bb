/*
 * Contract deriving tag strings from a UserConversations and a Cinema; INoUserTagsBuilder takes
 * plain tag strings instead.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public interface IUserTagsBuilder
    {
        List<string> GetUserTags(UserConversations user, Cinema movie);
    }
}
