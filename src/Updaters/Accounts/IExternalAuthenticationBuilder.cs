namespace Common.Updaters.Accounts
{
    public interface IExternalAuthenticationBuilder
    {
        void CreateAccount(global::Common.SharedObject.Conversations.ExternalAuthProvider provider, string externalId, string firstName, string lastName, string email, byte[] passwordHash, byte[] passwordSalt);
    }
}
