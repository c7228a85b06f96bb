using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Subscribtions;
using Unity;
using Unity.Resolution;

namespace Common.Updaters.Users
{
    /// <summary>One member follows another: the follower's Users subscriptions and the followed member's Users subscribers.</summary>
    public class UsersSubscribtionsManager : ISubscribtionsManager
    {
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;

        public UsersSubscribtionsManager()
        {
            var container = UnityContainerCommon.GetContainer();
            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();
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
            var follower = GetUser(subscriber);
            var followed = GetUser(subscription);

            var followerHandler = GetHandler(follower.Subscribtions.Users);
            var followedHandler = GetHandler(followed.Subscribtions.Users);
            if (toSubscribe)
            {
                followerHandler.AddSubscriptions(followed.Id);
                followedHandler.AddSubscriber(follower.Id);
            }
            else
            {
                followerHandler.RemoveSubscriptions(followed.Id);
                followedHandler.RemoveSubscriber(follower.Id);
            }

            _userUpdater.UpdateUser(follower);
            _userUpdater.UpdateUser(followed);
        }

        private UserConversations GetUser(string identifier)
        {
            var user = _userProvider.GetUserByIdentifier(identifier);
            if (user == null) throw new UserNotExistException(identifier);
            if (user.Subscribtions == null)
                user.Subscribtions = UnityContainerCommon.GetContainer().Resolve<IUserSubscribtionsFactory>().Create();
            return user;
        }

        internal static ISubscriptionHandler GetHandler(SubscribtionItems items)
        {
            return UnityContainerCommon.GetContainer().Resolve<ISubscriptionHandler>(new ParameterOverride("items", items));
        }
    }
}
