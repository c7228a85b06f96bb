/*
 * Creates liked roles with a new Guid and the current local time, optionally filling degree,
 * pattern and actor.
 */
using System;
using Common.SharedObject.PersonBases;

namespace Common.SharedObject.Conversations
{
	public class RoleLikedFactory : IRoleLikedFactory
	{
		public RoleLiked Create()
		{
			return new RoleLiked
			{
				Id = Guid.NewGuid(),
				Date = DateTime.Now
			};
		}

		public RoleLiked Create(int degree, string pattern, Actor actor)
		{
			RoleLiked role = Create();
			role.Degree = degree;
			role.Pattern = pattern;
			role.Person = actor;
			return role;
		}
	}
}
