/*
 * Contract taking a user id, a movie id and a DateTime, returning nothing.
 */
using System;

namespace Common.Core.Users.Reminders
{
	public interface IMovieReminderBuilder
	{
		void Build(string userid, string movieid, DateTime date);
	}
}
