/*
 * Returns the user's tag names that this movie carries, either as a category name or as a tag.
 */
using System;
using System.Linq;
using Common.SharedObject.Conversations;
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class UserTagsBuilder : IUserTagsBuilder
    {
        public List<string> GetUserTags(UserConversations user, Cinema movie)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            if (movie == null)
            {
                throw new ArgumentNullException(nameof(movie));
            }

            // Only the names returned by GetTagsNames(4) are checked, and their order is kept; the
            // comparison is exact and case-sensitive.
            return user.GetTagsNames(4)
                  .Where(a => movie.Categories.Select(b => b.Name).Any(c => c == a)
                  || movie.Tags.Any(c => c == a))
                  .ToList();
        }
    }
}
