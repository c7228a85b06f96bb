using System;
using Common.Datas.CollectionFactories.Users;

namespace Common.Updaters.Users
{
    public class UserTrackingFactory : IUserTrackingFactory
    {
        public UserTracking Create(string userid)
        {
            return new UserTracking
            {
                Id = userid,
                InviteContactsDialog = new AskingInviteContactsTracking(),
                LastActivity = DateTime.Now
            };
        }
    }
}
