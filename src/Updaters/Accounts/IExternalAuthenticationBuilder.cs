/*
 * Creates an account for a user of an external provider from identity details plus a password hash
 * and salt given as byte arrays.
 */
using Common.SharedObject.Conversations;

namespace Common.Updaters.Accounts
{
    public interface IExternalAuthenticationBuilder
    {
        void CreateAccount(ExternalAuthProvider provider, string externalId, string firstName, string lastName, string email, byte[] passwordHash, byte[] passwordSalt);
    }
}
