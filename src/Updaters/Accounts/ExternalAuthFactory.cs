/*
 * Builds an external sign-in record holding the provider, the provider's user id and the local
 * current time as its creation date.
 */
using System;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Accounts
{
    public class ExternalAuthFactory :IExternalAuthFactory
    {
        public ExternalAuthentication Create(ExternalAuthProvider provider, string id)
        {
            return new ExternalAuthentication {Id = id, Provider = provider,CreateDate = DateTime.Now};
        }

    }
}
