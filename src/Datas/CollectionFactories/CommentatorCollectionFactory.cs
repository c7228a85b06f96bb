/*
 * Stores Commentator documents using Link as the natural key. Adding a list upserts each
 * commentator: it looks up a stored one with the same link, then either reuses its Id and replaces
 * it or inserts the new one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.SharedObject.PersonBases;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories
{
    public class CommentatorCollectionFactory : CollectionFactory<Commentator>
    {
        /// <summary>
        /// Guards the lookup-then-write pair in the list Add across the parallel loop's threads.
        /// </summary>
        private readonly object _addLock = new object();

        public CommentatorCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public void Update(Commentator commentator)
        {
            var filter = Builders<Commentator>.Filter.Eq(s => s.Id, commentator.Id);
            Db.GetCollection<Commentator>(CollectionName).ReplaceOneAsync(filter, commentator).Wait();
        }

        public Commentator GetCommentatorByLink(string link)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Link == link);
        }

        public void Add(List<Commentator> commentators)
        {
            // The items run concurrently, but the lock serialises each lookup and write, so within
            // this instance two items with the same link cannot both miss the lookup and both be
            // inserted.
            Parallel.ForEach(commentators, commentator =>
            {
                lock (_addLock)
                {
                    var stored = GetCommentatorByLink(commentator.Link);
                    if (stored != null)
                    {
                        // Copying the stored Id makes Update's Id filter hit the existing
                        // document.
                        commentator.Id = stored.Id;
                        Update(commentator);
                    }
                    else Add(commentator);
                }
            });
        }
    }
}
