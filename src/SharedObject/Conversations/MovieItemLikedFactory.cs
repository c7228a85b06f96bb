/*
 * Builds rating entries with a fresh Guid and the current local time, each overload layering more
 * fields on the simpler one.
 */
using System;

namespace Common.SharedObject.Conversations
{
	public class MovieItemLikedFactory : IMovieItemLikedFactory
	{
		public MovieItemLiked Create()
		{
			return new MovieItemLiked
			{
				Id = Guid.NewGuid(),
				Date = DateTime.Now
			};
		}

		public MovieItemLiked Create(EvaluateElementType type)
		{
			MovieItemLiked model = Create();
			model.Type = type;
			// Date is set again after the base Create, so it takes the later timestamp.
			model.Date = DateTime.Now;
			return model;
		}

		public MovieItemLiked Create(int degree, string pattern, EvaluateElementType type)
		{
			MovieItemLiked model = Create(type);
			model.Degree = degree;
			model.Pattern = pattern;
			return model;
		}
	}
}
