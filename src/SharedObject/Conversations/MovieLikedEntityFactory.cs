/*
 * Creates an empty liked-film record stamped with a new Guid and the current local time.
 */
using System;

namespace Common.SharedObject.Conversations
{
	public class MovieLikedEntityFactory : IMovieLikedEntityFactory
	{
		public MovieLiked Create()
		{
			return new MovieLiked
			{
				Id = Guid.NewGuid(),
				Date = DateTime.Now
			};
		}
	}
}
