/*
 * Suggests other users for a user to contact: either those sharing at least one liked category,
 * liked tag or movie, or any user. In both cases it leaves out the requester and any user whose
 * subscriber list already contains the requester's id. Results keep only users with an Activities
 * list, ranked by its count, highest first.
 */
using Common.Datas;
using Common.SharedObject.Conversations;
using System.Linq;
using System.Collections.Generic;

namespace Common.Providers.Users
{
    public class ContactSuggestionProvider : IContactSuggestionProvider
    {
        public IEnumerable<UserConversations> Suggest(string userid, List<string> categories, List<string> tags,
            List<string> movies)
        {
            // Null lists count as empty; if all three are empty nothing is queried and an empty
            // list is returned.
            if (categories == null)
                categories = new List<string>();
            if (tags == null)
                tags = new List<string>();
            if (movies == null)
                movies = new List<string>();

            if (!categories.Any() && !tags.Any() && !movies.Any())
                return new List<UserConversations>();

            // The filter runs in Mongo; each interest branch checks its path for null before
            // matching names or movie links, and one match in any branch is enough.
            var suggestions =
                MongoContext.Instance.UserConversationFactory.GetCollectionQuery()
                    .Where(a => a.Id != userid && (a.Subscribtions == null || a.Subscribtions.Users == null ||
                                a.Subscribtions.Users.Subscribers == null ||
                                                   a.Subscribtions.Users.Subscribers != null &&
                                                   !a.Subscribtions.Users.Subscribers.Contains(userid)) &&
                                (a.CategoriesLikedForMovies != null &&
                                 a.CategoriesLikedForMovies.Elements != null &&
                                 a.CategoriesLikedForMovies.Elements.Any(b => categories.Contains(b.Name))
                                 || a.TagsLikedForMovies != null && a.TagsLikedForMovies.Elements != null &&
                                 a.TagsLikedForMovies.Elements.Any(c => tags.Contains(c.Name))
                                 ||
                                 a.Movies != null && a.Movies.Elements != null &&
                                 a.Movies.Elements.Any(d => movies.Contains(d.Movie.Link))
                                ))
                    .ToList();
            // Sorted in memory: with categories ["Drama"], a matching user with 12 activities
            // comes before one with 5.
            return
                suggestions.Where(a=>a.Activities != null).OrderByDescending(a => a.Activities.Count).ToList();
        }

        public IEnumerable<UserConversations> Suggest(string userid)
        {
            // No interest filter here; the null-Activities check is part of the query, and sorting
            // follows after ToList.
            return
                MongoContext.Instance.UserConversationFactory.GetCollectionQuery()
                    .Where(a => a.Id != userid && (a.Subscribtions == null || a.Subscribtions.Users == null ||
                                                   a.Subscribtions.Users.Subscribers == null ||
                                                   a.Subscribtions.Users.Subscribers != null &&
                                                   !a.Subscribtions.Users.Subscribers.Contains(userid)) && a.Activities != null).ToList().OrderByDescending(a => a.Activities.Count).ToList();
        }
    }
}
