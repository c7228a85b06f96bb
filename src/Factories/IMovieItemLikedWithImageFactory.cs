/*
 * Factory contract converting a MovieItemLiked into a MovieItemLikedWithImage.
 */
using Common.SharedObject.Conversations;

namespace Common.Factories
{
	public interface IMovieItemLikedWithImageFactory
	{
		MovieItemLikedWithImage Create(MovieItemLiked model);
	}
}
