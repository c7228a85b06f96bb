/*
 * Stores news articles keyed by Link. AddNews merges incoming items into stored ones, and GetNews
 * pages through them newest first.
 */
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.ENews;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories
{
    public class NewsCollectionFactory : CollectionFactory<News>
    {
        public NewsCollectionFactory(MongoDatabaseBase db, string collectionName) : base(db, collectionName)
        {
        }

        /// <summary>
        /// A stored article keeps its Id and other fields; only title, content, date and
        /// description are overwritten before replacing it by link.
        /// </summary>
        public void AddNews(List<News> list)
        {
            list.ForEach(news =>
            {
                var stored = GetCollectionQuery().SingleOrDefault(a => a.Link == news.Link);
                if (stored == null) Add(news);
                else
                {
                    stored.Title = news.Title;
                    stored.Content = news.Content;
                    stored.Date = news.Date;
                    stored.Description = news.Description;
                    Update(stored);
                }
            });
        }

        /// <summary>
        /// Matches on Link, not Id; if several documents share the link, ReplaceOne replaces only
        /// the first match.
        /// </summary>
        public void Update(News news)
        {
            var filter = Builders<News>.Filter.Eq(s => s.Link, news.Link);
            Db.GetCollection<News>(CollectionName).ReplaceOneAsync(filter, news).Wait();
        }

        public void RemoveElement(News news)
        {
            Db.GetCollection<News>(CollectionName).DeleteOneAsync(Builders<News>.Filter.Eq(s => s.Id, news.Id)).Wait();
        }

        public List<News> GetNews(int start, int offset)
        {
            var query = GetCollectionQuery().OrderByDescending(a => a.Date);
            // An offset of -1 returns every article and ignores start.
            return offset == -1 ? query.ToList() : query.Skip(start).Take(offset).ToList();
        }
    }
}
