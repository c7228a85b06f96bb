/*
 * Checks that a user's liked-tag data can be read, and cleans it. It logs a warning and returns
 * false when the collection or its element list is null. Null entries only produce a warning; they
 * are then stripped, so callers get true and a list with no nulls.
 */
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Tags
{
    public class UserTagsValidator : IUserTagsValidator
    {
        private readonly NLog.ILogger _logger;

        public UserTagsValidator(NLog.ILogger logger)
        {
            _logger = logger;
        }

        public bool Validate(UserConversations user)
        {
            if(user.TagsLikedForMovies == null)
            {
                _logger.Warn($"user {user.Id} has TagsLikedForMovies to null.");
                return false;
            }

            if (user.TagsLikedForMovies.Elements == null)
            {
                _logger.Warn($"user {user.Id} has TagsLikedForMovies.Elements to null.");
                return false;
            }

            // Null entries are logged but do not fail validation.
            if (user.TagsLikedForMovies.Elements.Any(a => a == null))
            {
                _logger.Warn($"TagsLikedForMovies.Elements of user {user.Id} has certain element null.");
            }

            // Mutates the user passed in by assigning a new filtered list, so later reads of
            // Elements on that object see no nulls.
            user.TagsLikedForMovies.Elements = user.TagsLikedForMovies.Elements.Where(a => a != null).ToList();

            return true;
        }
    }
}
