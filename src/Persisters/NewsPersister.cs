/*
 * Wraps a batch of news for a single write through NewsCollectionFactory.AddNews; IsReady is false
 * for an empty batch.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Datas;
using Common.SharedObject.ENews;

namespace Common.Persisters
{
    public class NewsPersister : Persister
    {
        private readonly List<News> _news;
        public NewsPersister(IEnumerable<News> news)
        {
            // ToList enumerates the sequence once, here, and throws on null, so later changes to
            // the source never reach Persist.
            _news = news.ToList();
        }

        public override bool IsReady()
        {
            return _news.Any();
        }

        public override void Persist()
        {
            MongoContext.Instance.NewsCollectionFactory.AddNews(_news);
        }
    }
}
