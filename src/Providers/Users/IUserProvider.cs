/*
 * User lookup contract: a user's contacts, users by id sequence, by page or all, and one user by
 * identifier or by external auth provider and id. GetCompleteUsers alone returns IQueryable, so
 * callers can compose further queries before execution.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.Providers.Users
{
	public interface IUserProvider
	{
        IList<UserConversations> GetUserContacts(UserConversations user);
        IList<UserConversations> GetUsers(IEnumerable<string> userids);
        IList<UserConversations> GetUsers(int start, int offset);
        IQueryable<UserConversations> GetCompleteUsers();
        IList<UserConversations> GetAllUsers();
        UserConversations GetUserByIdentifier(string identifier);
		UserConversations GetUserByExternalAuthId(ExternalAuthProvider provider, string id);
	}
}
