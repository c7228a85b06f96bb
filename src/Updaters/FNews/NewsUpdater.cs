/*
 * Saves a news item by handing it to the news collection factory of the shared MongoContext
 * instance.
 */
using Common.Datas;
using Common.SharedObject.ENews;

namespace Common.Updaters.FNews
{
    public class NewsUpdater : INewsUpdater
    {
        public void Update(News news)
        {
            MongoContext.Instance.NewsCollectionFactory.Update(news);
        }
    }
}
