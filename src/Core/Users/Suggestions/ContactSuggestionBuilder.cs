/*
 * Returns a page of users to suggest as contacts. Without a user id it falls back to a page of
 * users from the user provider that have activities, ordered by how many they have. With an id it
 * loads the user, gathers liked genre names, liked tag names and liked movie links, and merges the
 * suggestion provider's taste-based matches with its id-only matches before paging. Both providers
 * are resolved from the shared Unity container when the builder is constructed.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using MoreLinq;
using Unity;

namespace Common.Core.Users.Suggestions
{
    public class ContactSuggestionBuilder : IContactSuggestionBuilder
    {
        private readonly IUserProvider _userProvider;
        private readonly IContactSuggestionProvider _contactSuggestionProvider;

        public ContactSuggestionBuilder()
        {
            _userProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
            _contactSuggestionProvider = UnityContainerCommon.GetContainer().Resolve<IContactSuggestionProvider>();
        }

        public IEnumerable<UserConversations> Suggest(string userId, int start, int offset)
        {
            if (userId.IsNullOrEmpty())
            {
                // The provider pages first and the filter and sort run afterwards, so the ordering
                // only ranks users inside that page.
                return _userProvider.GetUsers(start, offset).Where(a=>a.Activities!=null).OrderByDescending(a => a.Activities.Count);
            }

            var user = _userProvider.GetUserByIdentifier(userId);
            if (user == null)
            {
                throw new UserNotExistException(userId);
            }

            // A missing category collection or element list yields an empty list instead of an
            // exception, and null entries are dropped.
            var genresLiked = user.CategoriesLikedForMovies?.Elements?.Where(a => a != null).Select(a => a.Name).ToList() ?? new List<string>();
            var tagsLiked = user.TagsLikedForMovies?.Elements?.Where(a => a != null).Select(a => a.Name).ToList() ?? new List<string>();
            var moviesLiked = user.Movies?.Elements.Where(a => a != null).Select(a => a.GetLink()).ToList() ?? new List<string>();

            // Entries are de-duplicated by Id, keeping the first one seen, so taste-based entries
            // win over id-only ones. Paging comes last: with start 10 and offset 5, merged items
            // 10 to 14 are returned.
            return _contactSuggestionProvider
                .Suggest(userId, genresLiked, tagsLiked, moviesLiked)
                .Union(_contactSuggestionProvider.Suggest(userId))
                .ToList()
                .DistinctBy(a=>a.Id)
                .Skip(start)
                .Take(offset)
                .ToList();
        }
    }
}
