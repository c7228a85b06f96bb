/*
 * Reads news items through the shared news collection factory: one item by id, items matching a
 * set of ids, a page from the factory, or a page of complete items only.
 */
using Common.Datas;
using Common.SharedObject.ENews;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Providers.FNews
{
    public class NewsProvider : INewsProvider
    {
        public News GetNews(string newsId)
        {
            return MongoContext
                   .Instance
                   .NewsCollectionFactory
                   .GetCollectionQuery()
                   .FirstOrDefault(a=>a.Id == newsId);

        }

        /// <summary>
        /// Returns the Where query without materializing it, so the filter runs, against newsIds as
        /// it stands then, only when the caller enumerates.
        /// </summary>
        public IEnumerable<News> GetNewsList(IEnumerable<string> newsIds)
        {
            return MongoContext
                .Instance
                .NewsCollectionFactory
                .GetCollectionQuery()
                .Where(a=>newsIds.Contains(a.Id));
        }
        public IEnumerable<News> GetNewsList(int start, int offset)
        {
            return MongoContext
                .Instance
                .NewsCollectionFactory
                .GetNews(start, offset);
        }

        /// <summary>
        /// Keeps items with link, title, content and at least one image, then moves to memory for
        /// DistinctBy, which keeps the first item per Link in store order before sorting. The
        /// survivors are sorted newest first and paged, so start 10 and offset 5 return the 11th to
        /// 15th items.
        /// </summary>
        public IEnumerable<News> GetValidateNewsList(int start, int offset)
        {
            return MongoContext
                .Instance
                .NewsCollectionFactory
                .GetCollectionQuery()
                .Where(a => string.IsNullOrEmpty(a.Link) == false &&
                        string.IsNullOrEmpty(a.Title) == false &&
                        string.IsNullOrEmpty(a.Content) == false &&
                        a.Images != null && a.Images.Any()).AsEnumerable().DistinctBy(a => a.Link)
                        .OrderByDescending(a => a.Date)
                        .Skip(start)
                        .Take(offset)
                        .ToList();
        }
    }
}
