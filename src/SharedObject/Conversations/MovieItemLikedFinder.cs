/*
 * Finds a rating entry among the local critics of one of the user's liked films, matching the film
 * by link and the entry by Id.
 */
using System;
using System.Linq;

namespace Common.SharedObject.Conversations
{
	public class MovieItemLikedFinder : ItemLikedFinder
	{
		public MovieItemLikedFinder(string identifier) : base(identifier)
		{
		}

		public MovieItemLikedFinder(UserConversations user) : base(user)
		{
		}

		public override ElementBaseLiked Find(string movieUrl, System.Guid elementId)
		{
			MovieLiked movieLiked = User.Movies?.Elements?.FirstOrDefault(a => a.GetLink() == movieUrl);

			// A missing film and an unmatched Id both end in null.
			if (movieLiked == null)
			{
				return null;
			}

			return movieLiked.LocalCritics.Elements.FirstOrDefault(a => a.Id == elementId);
		}
	}
}
