using Common.Containers;
using Common.Exceptions;
using Common.Providers.Movies;
using Common.Providers.Users;
using Common.SharedObject.Conversations.Subscribtions;
using Common.Updaters.Movies;
using Unity;

namespace Common.Updaters.Users
{
    /// <summary>A member follows a movie: the member's Movies subscriptions and the movie's SubscribedUsers.</summary>
    public class MoviesSubscribtionsManager : ISubscribtionsManager
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        private readonly IMoviesProvider _moviesProvider;
        private readonly IMovieUpdater _movieUpdater;

        public MoviesSubscribtionsManager()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();
            _moviesProvider = container.Resolve<IMoviesProvider>();
            _movieUpdater = container.Resolve<IMovieUpdater>();
        }

        public void Subscribe(string subscriber, string subscription)
        {
            Action(subscriber, subscription, true);
        }

        public void Unsubscribe(string subscriber, string subscription)
        {
            Action(subscriber, subscription, false);
        }

        private void Action(string subscriber, string subscription, bool toSubscribe)
        {
            var user = _userProvider.GetUserByIdentifier(subscriber);
            if (user == null) throw new UserNotExistException(subscriber);
            var movie = _moviesProvider.GetMovieById(subscription);
            if (movie == null) throw new MovieNotExistException(subscription);

            if (user.Subscribtions == null)
                user.Subscribtions = UnityContainerCommon.GetContainer().Resolve<IUserSubscribtionsFactory>().Create();
            if (movie.SubscribedUsers == null) movie.SubscribedUsers = new SubscribtionItems();

            var userHandler = UsersSubscribtionsManager.GetHandler(user.Subscribtions.Movies);
            var movieHandler = UsersSubscribtionsManager.GetHandler(movie.SubscribedUsers);
            if (toSubscribe)
            {
                userHandler.AddSubscriptions(movie.Id);
                movieHandler.AddSubscriber(user.Id);
            }
            else
            {
                userHandler.RemoveSubscriptions(movie.Id);
                movieHandler.RemoveSubscriber(user.Id);
            }

            _userUpdater.UpdateUser(user);
            _movieUpdater.Update(movie);
        }
    }
}
