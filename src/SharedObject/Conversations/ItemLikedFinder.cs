/*
 * Base class for finders that look up a rated element inside one of a user's liked films, holding
 * that user fixed from construction.
 */
using Common.Containers;
using Common.Providers.Users;
using Unity;

namespace Common.SharedObject.Conversations
{
	public abstract class ItemLikedFinder : IItemLikedFinder
	{
		protected readonly UserConversations User;

		protected ItemLikedFinder(string identifier)
		{
			// The user is fetched once here and reused by every Find call.
			User = UnityContainerCommon.GetContainer().Resolve<IUserProvider>().GetUserByIdentifier(identifier);
		}

		protected ItemLikedFinder(UserConversations user)
		{
			User = user;
		}

		public abstract ElementBaseLiked Find(string movieUrl, System.Guid elementId);
	}
}
