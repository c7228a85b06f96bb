/*
 * Finds a member's MovieLiked entry for a movie id when the member object is already at hand.
 */
using System;
using Common.Exceptions;
using Common.SharedObject.Conversations;
using Unity;
using Common.Containers;
using NLog;

namespace Common.Notes.Patterns
{
    public class MovieLikedByUserFinder : MovieLikedFinder, IMovieLikedByUserFinder
    {
        public MovieLikedByUserFinder(ILogger logger)
            : base(logger)
        {
        }

        public MovieLiked Find(UserConversations user, string movieId)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // A member with no movie list, or a list with no elements collection, is logged and
            // yields null rather than an exception; a null member throws.
            if (user.Movies == null)
            {
                Logger?.Error(string.Format("Movies is null  for user with {0}", user.Id));
                return null;
            }

            if (user.Movies.Elements != null) return GetMovie(user, movieId);

            Logger?.Error(string.Format("Movies.Elements is null  for user with {0}", user.Id));
            return null;
        }
    }
}
