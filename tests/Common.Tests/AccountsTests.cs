using System;
using System.Linq;
using Common.Datas;
using Common.Email.Service;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Accounts;
using Unity;
using Xunit;
using static Common.Tests.TestData;

namespace Common.Tests
{
    public class AccountsTests
    {
        private readonly IUserProvider _users = Container.Resolve<IUserProvider>();

        [Fact]
        public void CreateAccountThenFindByIdEmailAndPhone()
        {
            var digits = "+3361" + new Random().Next(1000, 9999);
            var phone = digits + "00456";
            var user = NewUser(phone);
            var other = NewUser(digits + "45600");

            Assert.False(string.IsNullOrEmpty(user.Id));
            Assert.Equal(user.Id, _users.GetUserByIdentifier(user.Id).Id);
            Assert.Equal(user.Id, _users.GetUserByIdentifier(user.Email.Email).Id);
            Assert.Equal(user.Id, _users.GetUserByIdentifier("00" + phone.Substring(1)).Id);
            Assert.Equal(other.Id, _users.GetUserByIdentifier(other.PhoneNumber.PhoneNumber).Id);
        }

        [Fact]
        public void CreateAccountRefusesAMemberWhoseIdIsSet()
        {
            var user = NewUser();
            Assert.Throws<Exception>(() => Container.Resolve<IAccountBuilder>().CreateAccount(user));
        }

        [Fact]
        public void IdentifierThatIsNoIdEmailNorPhoneIsRefused()
        {
            Assert.Throws<NotSupportedException>(() => _users.GetUserByIdentifier("not an identifier"));
            Assert.Throws<NotSupportedException>(() => _users.GetUserByIdentifier("ada@"));
        }

        [Fact]
        public void ResetPasswordEmailRefusesAMemberWithoutResetCode()
        {
            Assert.Throws<ArgumentNullException>(() => EmailManager.Instance.SendResetPasswordEmailMessage(null));
            Assert.Throws<Exception>(() => EmailManager.Instance.SendResetPasswordEmailMessage(NewUser()));
        }

        [Fact]
        public void UnknownMemberIsNull()
        {
            Assert.Null(_users.GetUserByIdentifier("0123456789abcdef01234567"));
            Assert.Null(_users.GetUserByIdentifier(Unique("nobody") + "@example.org"));
        }

        [Fact]
        public void FactoryCreateAccountAndUpkeep()
        {
            var factory = MongoContext.Instance.UserConversationFactory;
            var email = Unique("grace.") + "@example.org";
            var last = Unique("Hopper");
            var id = factory.CreateAccount("Grace", last, email, new byte[] { 1 }, new byte[] { 2 });
            var namesake = factory.CreateAccount("Grace", last, Unique("grace.") + "@example.org", new byte[] { 1 }, new byte[] { 2 });
            Assert.NotEqual(id, namesake);

            Assert.True(factory.UserByEmailExist(email));
            factory.UpdateAccount(id, "Grace", last + "-Murray");
            factory.ResetPassword(id, new byte[] { 7 }, new byte[] { 8 });
            factory.ActivateEmail(id);
            factory.ActivatePhoneNumber(id);

            var user = factory.GetUserByUserId(id);
            Assert.Equal($"Grace {last}-Murray", user.GetName());
            Assert.Equal(new[] { id }, factory.GetUserByNames(last + "-murray").Select(a => a.Id));
            Assert.Equal(new byte[] { 7 }, user.PasswordHash);
            Assert.True(user.Email.EmailIsActivated);
            Assert.True(user.PhoneNumber.IsActivated);
            Assert.Throws<Exception>(() => factory.UpdateAccount("0123456789abcdef01234567", "a", "b"));
        }

        [Fact]
        public void ExternalLoginCreatesThenLinksTheSameMember()
        {
            var email = Unique("linus.") + "@example.org";
            var googleId = Unique("g");
            var builder = Container.Resolve<IExternalAuthenticationBuilder>();

            builder.CreateAccount(ExternalAuthProvider.Google, googleId, "Linus", "T", email, new byte[] { 1 }, new byte[] { 2 });
            var created = _users.GetUserByExternalAuthId(ExternalAuthProvider.Google, googleId);
            Assert.Equal(email, created.Email.Email);

            var facebookId = Unique("f");
            builder.CreateAccount(ExternalAuthProvider.Facebook, facebookId, "Other", "Name", email, null, null);
            var linked = _users.GetUserByExternalAuthId(ExternalAuthProvider.Facebook, facebookId);
            Assert.Equal(created.Id, linked.Id);
            Assert.Equal("Linus", linked.FirstName);
        }

        [Fact]
        public void UserListsAndContacts()
        {
            var user = NewUser();
            var contact = NewUser();
            user.Contacts.Users.Add(contact.Id);
            user.Contacts.Users.Add(user.Id);

            Assert.Equal(new[] { contact.Id }, _users.GetUserContacts(user).Select(a => a.Id));
            Assert.Equal(2, _users.GetUsers(new[] { user.Id, contact.Id }).Count);
            Assert.Contains(_users.GetAllUsers(), a => a.Id == contact.Id);

            contact.Photo = "http://photos.example/ada.png";
            MongoContext.Instance.UserConversationFactory.UpdateUser(contact);
            Assert.Contains(_users.GetCompleteUsers().ToList(), a => a.Id == contact.Id);
            Assert.DoesNotContain(_users.GetCompleteUsers().ToList(), a => a.Id == user.Id);
        }

        [Fact]
        public void ChatTurnsAreLoggedForNewAndKnownSenders()
        {
            var factory = MongoContext.Instance.UserConversationFactory;
            var sender = Unique("sender");

            factory.AddUserConversation(sender, ProviderConversationType.Facebook, new ConversationItem { Message = "hello" });
            factory.AddUserConversation(sender, ProviderConversationType.Facebook, new ConversationItem { Message = "again" });
            factory.SetLocation(sender, ProviderConversationType.Facebook, new UserLocation { Date = new DateTime(2026, 12, 18) });

            var user = factory.GetUserWithConversations(sender, ProviderConversationType.Facebook);
            Assert.Equal(2, factory.GetPreviousConversations(sender, ProviderConversationType.Facebook, 10).Count);
            Assert.Single(factory.GetPreviousConversations(sender, ProviderConversationType.Facebook, 1));
            Assert.Equal(new DateTime(2026, 12, 18), user.UserLocation.Date.ToLocalTime());
            Assert.Null(factory.GetPreviousConversations(Unique("nobody"), ProviderConversationType.Facebook, 10));
        }
    }
}
