/*
 * Fetches a page of validated news and, for a known user, marks which movies and people in each
 * item are among that user's favorites. An empty user id returns plain news without marking. Items
 * from the NewsProviderType.Allocine provider get a logo set.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.FNews;
using Common.Providers.Users;
using Common.Resources;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.SharedObject.ENews;
using Common.SharedObject.PersonBases;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.FNews
{
    public class NewsBuilder : INewsBuilder
    {
        private readonly INewsProvider _newsProvider;
        private readonly IUserProvider _userProvider;

        public NewsBuilder()
        {
            var container = UnityContainerCommon.GetContainer();

            _newsProvider = container.Resolve<INewsProvider>();

            _userProvider = container.Resolve<IUserProvider>();
        }

        /// <summary>
        /// start and offset are passed unchanged to the provider in both branches. An unknown,
        /// non-empty user id throws UserNotExistException before any news is fetched.
        /// </summary>
        public IEnumerable<UserNews> GetNews(string userid, int start, int offset)
        {
            if (Utility.IsNullOrEmpty(userid))
            {
                return _newsProvider.GetValidateNewsList(start, offset).Select(a => new UserNews(a)).ToList();
            }
            
            var user = _userProvider.GetUserByIdentifier(userid);

            if (user == null)
            {
                throw new UserNotExistException(userid);
            }

            // Only movies liked with type AlreadySeenAndMyFavorite count as favorites here.
            var favoritesMovies = user.GetMovies(ElementLikedMovieType.AlreadySeenAndMyFavorite);
            var favoritesActors = user.GetFavoritesActors();

            var news = _newsProvider.GetValidateNewsList(start, offset).Select(a => new UserNews(a)).ToList();

            foreach (var item in news)
            {
                item.Movies?.ForEach(movie =>
                {
                    // Movies without an id are skipped; the others are added when any favorite
                    // movie has the same id.
                    if (!Utility.IsNullOrEmpty(movie.Id) && favoritesMovies.Any(b => b.GetId() == movie.Id))
                    {
                        item.FavoritesMovies.Add(movie.Id);
                    }                    
                });

                item.Persons?.ForEach(person =>
                {
                    // SingleOrDefault throws InvalidOperationException if two favorite entries
                    // share the same actor id.
                    var actor = favoritesActors.SingleOrDefault(a => a.Actor.Id == person.Id);
                    if (actor != null) item.FavoritesActors.Add(actor as Common.Suggestions.Movies.FavoritesActors.ActorWithMovieLiked);
                });

                if (item.Provider == NewsProviderType.Allocine) item.ProviderLogo = ImagesResources.AllocineLogo;
            }

            return news;
        }
    }

    /// <summary>
    /// Static list holding one image address, stored under the name Allocines.
    /// </summary>
    public static class NewsImageEmpty
    {
        public static List<string> Allocines = new List<string>
        {
            "http://assets.allocine.fr/skin-v1.1.1.31/img/spacer.png"
        };
    }
}
