/*
 * Contract returning IActorWithMovieLiked entries for a UserConversations and a Cinema; the
 * element type comes from the Common.Suggestions.Movies.FavoritesActors namespace.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using Common.Suggestions.Movies.FavoritesActors;

namespace Common.Core.Users.Suggestions.Movies.Builders
{
	public interface ISuggestedActorsBuilder
	{
		List<IActorWithMovieLiked> GetActors(UserConversations user, Cinema movie);
	}
}
