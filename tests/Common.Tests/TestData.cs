using System;
using Common.Containers;
using Common.Datas;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Updaters.Accounts;
using Unity;
using Xunit;

// The tests share one database and the library's static caches: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    /// <summary>Stores the members and movies that a test needs, each with names of its own.</summary>
    public static class TestData
    {
        public static IUnityContainer Container => UnityContainerCommon.GetContainer();

        public static string Unique(string prefix) => $"{prefix}{Guid.NewGuid():N}";

        public static UserConversations NewUser(string phoneNumber = null)
        {
            var user = new UserConversations("Ada", Unique("Lovelace"), Unique("ada.") + "@example.org",
                new byte[] { 1 }, new byte[] { 2 });
            user.PhoneNumber.PhoneNumber = phoneNumber;
            Container.Resolve<IAccountBuilder>().CreateAccount(user);
            return user;
        }

        public static UserConversations Reload(UserConversations user) =>
            MongoContext.Instance.UserConversationFactory.GetUserByUserId(user.Id);

        /// <summary>A movie stored in the Cinema collection.</summary>
        public static Cinema NewMovie(Action<Cinema> fill = null)
        {
            var movie = new Cinema { Name = Unique("Movie "), Link = Unique("http://movies.example/") };
            fill?.Invoke(movie);
            MongoContext.Instance.CinemaFactory.Add(movie);
            return movie;
        }

        public static Cinema ReloadMovie(Cinema movie) =>
            MongoContext.Instance.CinemaFactory.GetCinemaById(movie.Id);
    }
}
