/*
 * Contract returning UserNews items for a user id, limited by start and offset.
 */
using System.Collections.Generic;
using Common.SharedObject.ENews;

namespace Common.Core.FNews
{
    public interface INewsBuilder
    {
        IEnumerable<UserNews> GetNews(string userid, int start, int offset);
    }
}
