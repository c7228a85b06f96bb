/*
 * Picks which of a movie's leading actors the user already favours, together with the user's
 * movies featuring them.
 */
using System;
using System.Linq;
using Common.Suggestions.Movies.FavoritesActors;
using System.Collections.Generic;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
    public class SuggestedActorsBuilder : ISuggestedActorsBuilder
    {
        public List<IActorWithMovieLiked> GetActors(UserConversations user, Cinema movie)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            if (movie == null)
            {
                throw new ArgumentNullException(nameof(movie));
            }
            // Only the first three actors of the movie take part.
            IEnumerable<IRoleLiked> roles = movie.Actors.Take(3).Select(a => new RoleLiked
            {
                Person = a,
            });

            // The user's movies are narrowed to those with a role played by one of these actors,
            // matched by link.
            var movies = user.GetMovies().Where(a => a.GetRoles().Any(b => roles.Any(c => c.Actor.Link == b.Person.Link))); 
            // Favourite actors are kept only when they are among those three, ordered so the actor
            // with the most matching movies comes first.
            var result = user.GetFavoritesActorsWithMovies(movies.ToList()).Where(a =>  roles.Any(b =>b.Actor.Link== a.Actor.Link)).OrderByDescending(a => a.Movies.Count);

            return result.ToList();
        }
    }
}
