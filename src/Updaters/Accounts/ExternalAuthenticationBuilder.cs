/*
 * Links a sign-in from an outside provider to a member, creating the member if needed. It finds
 * the member by email or builds a new one. It sets the provider's authentication slot through the
 * factory, then either creates the account or saves the existing member. The four services are
 * resolved from the container when the builder is constructed.
 */
using Common.Containers;
using Common.Providers.Users;
using Common.SharedObject.Conversations;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Updaters.Accounts
{
    public class ExternalAuthenticationBuilder :IExternalAuthenticationBuilder
    {
        private readonly IExternalAuthFactory _externalAuthFactory;
        private readonly IAccountBuilder _accountBuilder;
        private readonly IUserProvider _userProvider;
        private readonly IUserUpdater _userUpdater;
        public ExternalAuthenticationBuilder()
        {
            var container = UnityContainerCommon.GetContainer();
            _externalAuthFactory = container.Resolve<IExternalAuthFactory>();
            _accountBuilder = container.Resolve<IAccountBuilder>();
            _userProvider = container.Resolve<IUserProvider>();
            _userUpdater = container.Resolve<IUserUpdater>();

        }

        public void CreateAccount(
            ExternalAuthProvider provider,
            string externalId, string firstName, string lastName, string email, byte[] passwordHash, byte[] passwordSalt)
        {

            // An existing member found by email is used as is, so the passed names, password hash
            // and salt are ignored for it.
            var user = _userProvider.GetUserByIdentifier(email)??new UserConversations(firstName, lastName, email, passwordHash, passwordSalt);

            if(user.Authentications==null)
                user.Authentications = new ExternalAuthentications();

            // Linking a provider again replaces its earlier record. A provider value outside these
            // four changes nothing, yet the member is still created or saved below.
            switch (provider)
            {
                case ExternalAuthProvider.Facebook:
                    user.Authentications.FacebookAuthentication = _externalAuthFactory.Create(provider, externalId);
                    break;
                case ExternalAuthProvider.Google:
                    user.Authentications.GoogleAuthentication = _externalAuthFactory.Create(provider, externalId);
                    break;
                case ExternalAuthProvider.Outlook:
                    user.Authentications.OutlookAuthentication = _externalAuthFactory.Create(provider, externalId);
                    break;
                case ExternalAuthProvider.Twitter:
                    user.Authentications.TwitterAuthentication = _externalAuthFactory.Create(provider, externalId);
                    break;
            }

            // An empty id means the member came from the constructor above, so it goes through
            // AccountBuilder, which requires that empty id.
            if(user.Id.IsNullOrEmpty())
                _accountBuilder.CreateAccount(user);
            else
                _userUpdater.UpdateUser(user);

        }
    }
}
