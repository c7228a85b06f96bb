/*
 * Builds a UserSubscribtions whose Users, Movies, Persons and Series groups are each a new
 * SubscribtionItems with empty Subscribers and Subscriptions lists.
 */
namespace Common.SharedObject.Conversations.Subscribtions
{
    public class UserSubscribtionsFactory : IUserSubscribtionsFactory
    {
        public UserSubscribtions Create()
        {
            return new UserSubscribtions
            {
                Movies = new SubscribtionItems(),
                Users = new SubscribtionItems(),
                Persons = new SubscribtionItems(),
                Series = new SubscribtionItems()
            };
        }
    }
}
