/*
 * Contract returning QuestionOnTagMovies entries for a user id, limited by start and offset.
 */
using System.Collections.Generic;
using Common.SharedObject.Questions;

namespace Common.Core.Users.Suggestions
{
	public interface IEntityTagsSuggestionBuilder
	{
		List<QuestionOnTagMovies> GetTagsList(string userid, int start, int offset);
	}
}
