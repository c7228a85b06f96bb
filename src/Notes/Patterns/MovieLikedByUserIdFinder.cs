/*
 * Finds a member's MovieLiked entry from the member's identifier and a movie id, loading the
 * member through the user provider first.
 */
using System;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using Unity;
using Common.Containers;
using NLog;

namespace Common.Notes.Patterns
{
    public class MovieLikedByUserIdFinder : MovieLikedFinder, IMovieLikedByUserIdFinder
    {
        private readonly IUserProvider _userProvider;

        public MovieLikedByUserIdFinder(ILogger logger)
            : base(logger)
        {
            _userProvider = UnityContainerCommon.GetContainer().Resolve<IUserProvider>();
        }

        /// <summary>
        /// Empty ids throw, and an unknown member throws UserNotExistException. A member with no
        /// movie list or no elements is logged and gives null. Otherwise the shared GetMovie search
        /// runs, which can still return null when the member has not tracked the movie.
        /// </summary>
        public MovieLiked Find(string userid, string movieId)
        {
            if (userid.IsNullOrEmpty()) throw new ArgumentNullException("userid");
            if (movieId.IsNullOrEmpty()) throw new ArgumentNullException("movieId");

            UserConversations user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
                throw new UserNotExistException(userid);

            if (user.Movies == null)
            {
                Logger.Error(string.Format("Movies is null  for user with {0}", userid));
                return null;
            }
            
            if (user.Movies.Elements != null)
                return GetMovie(user, movieId);

            Logger.Error(string.Format("Movies.Elements is null  for user with {0}", userid));
            return null;
        }
    }
}
