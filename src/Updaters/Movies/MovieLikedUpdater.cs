/*
 * Records a pattern on one member's liked-movie entry; the pattern serves both as a status and as
 * the named registration for the add-movie activity updater. The member is fixed at construction.
 * Update finds or creates the entry by link, keeps a status history with one item per pattern,
 * saves the member and adds an activity. Remove strips that pattern's history and its activity.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Datas;
using Common.Factories;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Activities;
using Common.Updaters.Users;
using Unity;
using Unity.Resolution;

namespace Common.Updaters.Movies
{
    public class MovieLikedUpdater : IMovieLikedUpdater
    {
        private readonly UserConversations _user;
        private readonly IMovieLikedFactory _movieLikedFactory;
        private readonly IUserUpdater _userUpdater;

        /// <summary>
        /// Holds the entry touched by the last Update or Remove call; null until one runs, or when
        /// Remove finds none.
        /// </summary>
        public MovieLiked MovieLiked { get; private set; }

        private MovieLikedUpdater()
        {
            _movieLikedFactory = new MovieLikedFactory();
            _userUpdater = new UserUpdater();
        }

        public MovieLikedUpdater(UserConversations user) : this()
        {
            _user = user;
        }

        public MovieLiked Update(string pattern, Cinema movie)
        {
            // SingleOrDefault throws if the list holds two entries with this link.
            MovieLiked = _user.Movies.Elements.SingleOrDefault(a => a.Movie.Link == movie.GetLink());
            if (MovieLiked == null)
            {
                MovieLiked = _movieLikedFactory.Create(movie);
                MovieLiked.Pattern = pattern;

                _user.Movies.Elements.Add(MovieLiked);
            }
            else
            {
                MovieLiked.Pattern = pattern;
            }

            // Example: with history items for patterns A and B, Update with C appends a C item,
            // while Update with A only refreshes A's Date to now.
            if (MovieLiked.StatusHistoricalItems.All(a => a.Pattern != pattern))
            {
                MovieLiked.StatusHistoricalItems.Add(new MovieLikedStatusHistoricalItem(pattern));
            }
            else
            {
                var item = MovieLiked.StatusHistoricalItems.SingleOrDefault(a => a.Pattern == pattern);
                if (item != null)
                {
                    item.Date = DateTime.Now;
                }
            }

            _userUpdater.UpdateUser(_user);
            // Unity resolves the updater registered under the pattern's name, filled with this
            // member.
            UnityContainerCommon.GetContainer()
                .Resolve<IAddMovieActivityUpdater>(pattern, new ParameterOverride("user", _user))
                .Add(movie.Id);

            return MovieLiked;
        }

        public void Remove(string pattern, Cinema movie)
        {
            // With an empty list nothing is looked up and no activity is removed.
            if (!_user.Movies.Elements.Any())
            {
                return;
            }

            MovieLiked = _user.Movies.Elements.SingleOrDefault(a => a.Movie.Link == movie.GetLink());
            MovieLiked?.StatusHistoricalItems.RemoveAll(a => a.Pattern == pattern);

            UnityContainerCommon.GetContainer()
                .Resolve<IAddMovieActivityUpdater>(pattern, new ParameterOverride("user", _user))
                .RemoveMovieActivity(movie.Id);
        }
    }
}
