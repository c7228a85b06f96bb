/*
 * Creates an account from a UserConversations user.
 */
using Common.SharedObject.Conversations;

namespace Common.Updaters.Accounts
{
    public interface IAccountBuilder
    {
        void CreateAccount(UserConversations user);
    }
}
