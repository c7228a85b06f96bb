using System.Collections.Generic;
using Common.SharedObject.Conversations;

namespace Common.Core.Users.Suggestions
{
	/// <summary>
	/// Suggère des contacts appartenant à la communauté mais pas encore suivis
	/// </summary>
	public interface IContactSuggestionBuilder
	{
		IEnumerable<UserConversations> Suggest(string userId, int start, int offset);
	}
}
