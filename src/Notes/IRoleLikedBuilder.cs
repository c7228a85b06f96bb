/*
 * Contract building a RoleLiked from user, optional element id, movie, degree, pattern and actor
 * link.
 */
using System;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Notes
{
	public interface IRoleLikedBuilder
	{
		RoleLiked Build(UserConversations user, Guid? elementId, Cinema movie, int degree, string pattern, string actorLink);
	}
}
