/*
 * Lists a movie's categories and tags that are not among the user's tags, treating a null user
 * list as empty. For categories Drama and Comedy, tags space and Drama, and user tags Comedy, the
 * result is Drama, space, because Union drops the repeated Drama.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using Common.SharedObject.Cinemas;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class NoUserTagsBuilder : INoUserTagsBuilder
    {
        public List<string> GetUserTags(List<string> userTags, Cinema movie)
        {
            if (movie == null)
            {
                throw new ArgumentNullException(nameof(movie));
            }

            if (userTags == null)
            {
                userTags = new List<string>();
            }

            return movie.GetCategories().ExceptBy(userTags, a => a)
                 .Union(movie.Tags.ExceptBy(userTags, a => a))
                 .ToList();
        }
    }
}
