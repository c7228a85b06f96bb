/*
 * Tells whether a tracked news item mentions a name in its title, description or content.
 */
using System;
using System.Linq;
using Common.SharedObject.Conversations;

namespace Common.ENews
{
    public class UserNewsChecker
    {
        private readonly UserNewsTracked _news;

        public UserNewsChecker(UserNewsTracked news)
        {
            _news = news;
        }

        /// <summary>
        /// Matching is a case-sensitive substring search. The title is checked first, then the
        /// description and content when they are not empty. An empty name matches any title, and a
        /// null name makes Contains throw.
        /// </summary>
        public bool IsCheck(string name)
        {
            if (!_news.News.Title.Contains(name))
            {
                return !string.IsNullOrEmpty(_news.News.Description) && _news.News.Description.Contains(name)
                       || !string.IsNullOrEmpty(_news.News.Content) && _news.News.Content.Contains(name);
            }

            return true;
        }
    }
}
