/*
 * Finds a liked role in one of the user's liked films, matching the film by link and the role by
 * Id, and returns null when either is absent.
 */
using System.Linq;

namespace Common.SharedObject.Conversations
{
	public class RoleLikedFinder : ItemLikedFinder
	{
		public RoleLikedFinder(string identifier) : base(identifier)
		{
		}

		public RoleLikedFinder(UserConversations user) : base(user)
		{
		}

		public override ElementBaseLiked Find(string movieUrl, System.Guid elementId)
		{
			MovieLiked movieLiked = User.Movies?.Elements?.FirstOrDefault(a => a.GetLink() == movieUrl);

			if (movieLiked == null)
			{
				return null;
			}

			return movieLiked.GetRoles().FirstOrDefault(a => a.Id == elementId);
		}
	}
}
