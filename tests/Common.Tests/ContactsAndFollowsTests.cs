using System;
using System.Linq;
using Common.Core.Users.Invitations;
using Common.Datas;
using Common.Exceptions;
using Common.Notes;
using Common.Providers.Users;
using Common.SharedObject.Category;
using Common.SharedObject.Conversations;
using Common.SharedObject.Conversations.Contacts;
using Common.SharedObject.Conversations.Subscribtions;
using Common.Updaters.Notes;
using Common.Updaters.Users;
using Evrifen.Bot.UI.Core.Conversations.Delivers.MovieToUser;
using Unity;
using Xunit;
using static Common.Tests.TestData;

namespace Common.Tests
{
    public class ContactsAndFollowsTests
    {
        private static ISubscribtionsManager Manager(string name) => Container.Resolve<ISubscribtionsManager>(name);

        [Fact]
        public void MemberFollowsThenUnfollowsAMember()
        {
            var follower = NewUser();
            var followed = NewUser();
            var users = Manager("Users");

            users.Subscribe(follower.Id, followed.Id);
            users.Subscribe(follower.Id, followed.Id);
            Assert.Equal(new[] { followed.Id }, Reload(follower).Subscribtions.Users.Subscriptions);
            Assert.Equal(new[] { follower.Id }, Reload(followed).Subscribtions.Users.Subscribers);

            users.Unsubscribe(follower.Id, followed.Id);
            users.Unsubscribe(follower.Id, followed.Id);
            Assert.Empty(Reload(follower).Subscribtions.Users.Subscriptions);
            Assert.Empty(Reload(followed).Subscribtions.Users.Subscribers);
        }

        [Fact]
        public void MemberFollowsThenUnfollowsAMovie()
        {
            var user = NewUser();
            var movie = NewMovie();
            var movies = Manager("Movies");

            movies.Subscribe(user.Id, movie.Id);
            movies.Subscribe(user.Id, movie.Id);
            Assert.Equal(new[] { movie.Id }, Reload(user).Subscribtions.Movies.Subscriptions);
            Assert.Equal(new[] { user.Id }, ReloadMovie(movie).SubscribedUsers.Subscribers);

            movies.Unsubscribe(user.Id, movie.Id);
            Assert.Empty(Reload(user).Subscribtions.Movies.Subscriptions);
            Assert.Empty(ReloadMovie(movie).SubscribedUsers.Subscribers);
        }

        [Fact]
        public void FollowingAnUnknownMemberOrMovieThrows()
        {
            var user = NewUser();
            const string unknown = "0123456789abcdef01234567";
            Assert.Throws<UserNotExistException>(() => Manager("Users").Subscribe(user.Id, unknown));
            Assert.Throws<UserNotExistException>(() => Manager("Users").Subscribe(unknown, user.Id));
            Assert.Throws<UserNotExistException>(() => Manager("Movies").Subscribe(unknown, NewMovie().Id));
            Assert.Throws<MovieNotExistException>(() => Manager("Movies").Subscribe(user.Id, unknown));
        }

        [Fact]
        public void SubscriptionHandlerKeepsEachContactOnce()
        {
            var items = new SubscribtionItems();
            var handler = Container.Resolve<ISubscriptionHandler>(new Unity.Resolution.ParameterOverride("items", items));
            handler.AddSubscriber("a");
            handler.AddSubscriber("a");
            handler.AddSubscriptions("b");
            handler.AddSubscriptions("b");
            handler.RemoveSubscriber("unknown");
            Assert.Equal(new[] { "a" }, items.Subscribers);
            Assert.Equal(new[] { "b" }, items.Subscriptions);
            handler.RemoveSubscriber("a");
            handler.RemoveSubscriptions("b");
            Assert.Empty(items.Subscribers);
            Assert.Empty(items.Subscriptions);
        }

        [Fact]
        public void InviteAContactThenMarkItRegistered()
        {
            var user = NewUser();
            var email = Unique("friend.") + "@example.org";
            var invitations = Container.Resolve<IUserInvitationsManager>();

            invitations.AddNewInvitation(user, email);
            invitations.AddNewInvitation(user, email);
            var invited = Assert.Single(Reload(user).Contacts.InvitedUsers);
            Assert.Equal(UserInvitedProgressType.Invited, invited.Type);

            invitations.UpdateUserInvitedStatus(user, email, UserInvitedProgressType.Registered);
            Assert.Equal(UserInvitedProgressType.Registered, Reload(user).Contacts.InvitedUsers.Single().Type);
            Assert.Throws<ArgumentNullException>(() => invitations.UpdateUserInvitedStatus(user, "nobody", UserInvitedProgressType.Registered));
            Assert.Throws<ArgumentNullException>(() => invitations.AddNewInvitation(user, ""));
        }

        [Fact]
        public void ShareAndNotifyAMovieWithAContact()
        {
            var user = NewUser();
            var contact = NewUser();
            var movie = new UserMoviePropaged { UserId = contact.Id, MovieUrl = NewMovie().Link };
            user.Contacts.NotifiedItems = null; // as stored before that list existed

            new UserShareMovieRepositoryPusher(user, movie, UserPropagatedItemState.sent).Push();
            new UserShareMovieRepositoryPusher(user, movie, UserPropagatedItemState.sent).Push();
            new UserNotifiedMovieRepositoryPusher(user, movie, UserPropagatedItemState.received).Push();

            var contacts = Reload(user).Contacts;
            Assert.Equal(new[] { contact.Id }, contacts.Users);
            var shared = Assert.Single(contacts.SharedItems.Single(a => a.UserId == contact.Id).MoviesShared);
            Assert.Equal(UserPropagatedItemState.sent, shared.State);
            Assert.True(contacts.AreadySharedMovie(contact.Id, movie.MovieUrl));
            Assert.True(contacts.AreadyNotifiedMovie(contact.Id, movie.MovieUrl));
            Assert.False(contacts.AreadyProposedMovie(contact.Id, movie.MovieUrl));
        }

        [Fact]
        public void ProposeAndBookAMovieWithContacts()
        {
            var user = NewUser();
            var contact = NewUser();
            var url = NewMovie().Link;
            var contacts = user.Contacts;
            contacts.AddProposedMovie(contact.Id, url, UserPropagatedItemState.sent);
            var booked = new MovieProjectedBooked { Url = url, Time = DateTime.Now.Date.AddDays(3), Contacts = { contact.Id } };
            contacts.AddBookedItem(booked, UserPropagatedItemState.sent);
            contacts.UpdateSeanceBookedItem(new MovieProjectedBooked
            {
                Url = url, Time = booked.Time, Contacts = { contact.Id },
                Seance = new UserSeanceChoosed { Room = "Rex", Format = "VO", Seance = "20:30" }
            });
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);

            var stored = Reload(user).Contacts;
            Assert.True(stored.AreadyProposedMovie(contact.Id, url));
            var item = stored.BookedItems.Movies.Single();
            Assert.Equal("20:30", item.Seance.Seance);
            Assert.True(item.HasProbablySeances());
            Assert.False(item.BookedDateIsPast());
            Assert.False(item.IsReadyToNotifyBeforToSee());

            item.Time = DateTime.Now.AddDays(-5);
            Assert.True(item.ReadyToNotifyAfterTimeBooked());

            stored.RemoveBookedItem(user.Id, url);
            Assert.Empty(stored.BookedItems.Movies);
            Assert.Throws<Exception>(() => stored.RemoveBookedItem(user.Id, url));
        }

        [Fact]
        public void PromptsShownToAMemberAreTracked()
        {
            var userId = NewUser().Id;
            var builder = Container.Resolve<IUserTrackingBuilder>();
            var provider = Container.Resolve<IUserTrackingProvider>();
            Assert.Null(provider.GetUser(userId));

            builder.InviteContactAddDisplayed(userId);
            builder.InviteContactAddDisplayed(userId);
            builder.InviteContactsAddClosingEvent(userId);
            builder.InviteContactPutNeverToAsk(userId);
            builder.CatInvestPutNeverToAsk(userId);
            builder.TagInvestPutNeverToAsk(userId);

            var tracking = provider.GetUser(userId);
            Assert.Equal(2, tracking.InviteContactsDialog.TimesDisplayed);
            Assert.Equal(1, tracking.InviteContactsDialog.ClosingEventCount);
            Assert.True(tracking.InviteContactsDialog.NeverToAsk && tracking.CatInvestNeverAsk && tracking.TagInvestNeverAsk);

            var other = NewUser().Id;
            var created = Container.Resolve<IUserTrackingFactory>().Create(other);
            created.CatInvestNeverAsk = true;
            Container.Resolve<IUserTrackingUpdater>().Update(created);
            Assert.True(MongoContext.Instance.UserTracking.GetUserById(other).CatInvestNeverAsk);
        }

        [Fact]
        public void ChatBotHelpersOnAStoredMember()
        {
            var options = OptionsChoice.Instance;
            Assert.Equal(new[] { 5, 4, 3, 2, 1 }, options.NoteOptions.Select(a => a.Degree));
            Assert.Equal(OptionsChoice.LablChoices, options.AdviceOptions.Select(a => a.Name));
            Assert.Throws<Exception>(() => options.SetChoicesLabel("only one"));

            var user = NewUser();
            user.NavigateSession.Add(1, "a");
            user.NavigateSession.Add(2, "b");
            user.NavigateSession.Add(3, "c");
            user.NavigateSession.Add(2, "d");
            user.AddRoom("Rex");
            user.AddRoom("Louxor");
            user.AddRoom("Louxor");
            user.AddRoom("Balzac", true);
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);

            var stored = Reload(user);
            Assert.Equal("d", stored.NavigateSession.GetQuery(2));
            Assert.Equal(string.Empty, stored.NavigateSession.GetQuery(3));
            Assert.Equal("Balzac", stored.GetFavoriteRooms().First().Name);
            Assert.Equal(3, stored.GetFavoriteRooms().Count);
            stored.UnSetFavoriteRoom("Balzac");
            Assert.Equal(new[] { "Louxor", "Rex", "Balzac" }, stored.GetFavoriteRooms().Select(a => a.Name));

            MongoContext.Instance.CategoryResumFactory.Add(new CategoryResum { Name = Unique("Drame ") });
            var categories = CategoriesQuestions.Instance.Entities;
            Assert.Equal(categories.Count == 0, stored.CategoriesLikedIsComplete());
            stored.CategoriesLikedForMovies.Elements.AddRange(categories.Select(a => new ElementLiked { Name = a.Name }));
            Assert.True(stored.CategoriesLikedIsComplete());
            stored.CategoriesLikedForMovies.Elements.Clear();
            stored.CategoriesLikedForMovies.IterationRevival = 10;
            Assert.True(stored.CategoriesLikedIsComplete());
        }
    }
}
