/*
 * Scores how relevant a movie is to a user by counting matches between the movie's categories,
 * tags and deep tags and what GetElements returns for degrees 5, 4 and 3 from the user's liked
 * categories and tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Pertinences
{
    
    public class PertinenceUserForMovie : IPertinenceUserForMovie
    {
        #region Implementation of IPertinenceUserForMovie

        /// <summary>
        /// Text is compared ignoring case under the current culture. Deep tags are checked against
        /// the user's liked tags, not a separate list. Null Categories, Tags or DeepTags throw.
        /// </summary>
        public int GetPertinence(UserConversations user, Cinema movie)
        {
            var favoritesDegrees = new List<int>{5,4,3};

            var categories = movie.Categories
                .Where(a => user.CategoriesLikedForMovies.GetElements(favoritesDegrees)
                    .Any(b => String.Equals(a.Name, b, StringComparison.CurrentCultureIgnoreCase)))
                .ToList();

            var tags = movie.Tags
                .Where(a => user.TagsLikedForMovies.GetElements(favoritesDegrees)
                    .Any(b => String.Equals(a, b, StringComparison.CurrentCultureIgnoreCase)))
                .ToList();

            var deepTags = movie.DeepTags
                .Where(a => user.TagsLikedForMovies.GetElements(favoritesDegrees)
                    .Any(b => String.Equals(a.Label, b, StringComparison.CurrentCultureIgnoreCase)))
                .ToList();

            // Each category or tag match adds 100; deep tags add 10 × match count × sum of their
            // CountIteration. For example, 2 categories, 1 tag and deep tags with CountIteration 3
            // and 2 give 200 + 100 + 10 × 2 × 5 = 400.
            return (categories.Count * 100) + (tags.Count * 100) + (deepTags.Count * 10 * 
                deepTags.Sum(a => a.CountIteration));
        }

        #endregion
    }
}
