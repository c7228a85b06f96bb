using Common.Datas;
using Common.SharedObject.Conversations;

namespace Common.Updaters.Users
{
    public class UserUpdater : IUserUpdater
    {
        public void UpdateUser(UserConversations user)
        {
            MongoContext.Instance.UserConversationFactory.UpdateUser(user);
        }
    }
}
