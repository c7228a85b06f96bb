/*
 * Contract returning UserQuestionOnTagMovies entries for a user id, limited by start and offset.
 */
using System.Collections.Generic;
using Common.SharedObject.Questions;

namespace Common.Core.Users.Tags
{
    public interface IUserEntityTagsBuilder
    {
        List<UserQuestionOnTagMovies> GetTagsList(string userid, int start, int offset);
    }
}
