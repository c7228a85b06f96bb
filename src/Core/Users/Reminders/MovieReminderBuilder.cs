/*
 * Schedules a movie reminder for a user. After checking that both the user and the movie exist, it
 * marks the movie as a must-see like for that user, appends a reminder entry pointing at the liked
 * movie and saves the user. Every call adds a new reminder, even for a movie already in the list.
 */
using System;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Movies;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;
using Unity.Resolution;

namespace Common.Core.Users.Reminders
{
    public class MovieReminderBuilder : IMovieReminderBuilder
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IMoviesProvider _moviesProvider;

        public MovieReminderBuilder()
        {
            var container = UnityContainerCommon.GetContainer();

            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
        }

        public void Build(string userid, string movieid, DateTime date)
        {
            if (userid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userid));
            }

            if (movieid.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(movieid));
            }

            var user = _userProvider.GetUserByIdentifier(userid);
            if (user == null)
            {
                throw new UserNotExistException(userid);
            }

            var movie = _moviesProvider.GetMovieById(movieid);
            if (movie == null)
            {
                throw new MovieNotExistException(movieid);
            }

            // The liked-movie updater is resolved on each call with this user supplied as its user
            // constructor argument, so it acts on this user; its return value is the movie entry
            // the reminder refers to.
            var movieLiked = UnityContainerCommon.GetContainer()
                .Resolve<IMovieLikedUpdater>(new ParameterOverride("user", user))
                .Update(ElementLikedMovieType.MustToSee.ToString(), movie);

            // A user with no reminders yet gets an empty list here instead of failing on Add.
            if (user.MoviesToRemind==null)
            {
                user.MoviesToRemind = new System.Collections.Generic.List<UserMovieToRemindModel>();
            }

            // The reminder starts in ReadyToRemind state; UpdateDate is the local time of this
            // call, while Date is the reminder date the caller asked for.
            user.MoviesToRemind.Add(new UserMovieToRemindModel()
            {
                Status=UserMovieToRemindStatus.ReadyToRemind,
                Movie=movieLiked,
                UpdateDate=DateTime.Now,
                Date=date,
                Type= UserMovieToRemindSetterType.RemindMustToSeeSource
            });


            _userUpdater.UpdateUser(user);
        }
    }
}
