/*
 * Fetches a user's tracking record by id; a null or empty id throws ArgumentNullException, with no
 * parameter name, before any query.
 */
using Common.Datas;
using Common.Datas.CollectionFactories.Users;
using Evrifen.Service.Utilities;
using System;

namespace Common.Providers.Users
{
    public class UserTrackingProvider : IUserTrackingProvider
    {
        public UserTracking GetUser(string userid)
        {
            if (userid.IsNullOrEmpty())
                throw new ArgumentNullException();
            return MongoContext.Instance.UserTracking.GetUserById(userid);
        }
    }
}
