/*
 * Gives synchronous access to one MongoDB collection of T, fetched from Db by the stored name on
 * each call, blocking on the driver's async operations with Wait. Update, Remove and GetItem match
 * documents on the Id of SharedObject.Data, so T is expected to be a SharedObject.Data.
 * GetCollectionQuery returns a LINQ queryable that derived factories build their lookups on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Linq;

namespace Common.Datas.CollectionFactories
{
    public abstract class CollectionFactory<T> where T : new()
    {
        protected MongoDatabaseBase Db;
        protected string CollectionName;

        protected CollectionFactory(MongoDatabaseBase db, string collectionName)
        {
            Db = db;
            CollectionName = collectionName;
        }

        /// <summary>
        /// An empty BsonDocument filter matches every document, so this loads the whole collection
        /// into memory; Wait and Result block until the list arrives.
        /// </summary>
        public List<T> GetItems()
        {
            var task = Db.GetCollection<T>(CollectionName).Find(new BsonDocument()).ToListAsync();
            task.Wait();
            return task.Result;
        }

        public virtual void Add(T model)
        {
            Db.GetCollection<T>(CollectionName).InsertOneAsync(model).Wait();
        }

        public void Add(ICollection<T> models)
        {
            Db.GetCollection<T>(CollectionName).InsertManyAsync(models).Wait();
        }

        /// <summary>
        /// Each model is replaced on its own, matched by Id; a model with no stored match is not
        /// written, as ReplaceOneAsync is called without upsert.
        /// </summary>
        public void Update(ICollection<T> models)
        {
            foreach (var model in models)
            {
                var query = Builders<T>.Filter.Eq(x => (x as SharedObject.Data).Id, (model as SharedObject.Data).Id);
                Db.GetCollection<T>(CollectionName).ReplaceOneAsync(query, model).Wait();
            }
        }

        public void Remove(T data)
        {
            Db.GetCollection<T>(CollectionName).DeleteOneAsync(Builders<T>.Filter.Eq(s => (s as SharedObject.Data).Id, (data as SharedObject.Data).Id)).Wait();
        }

        /// <summary>
        /// Filtering runs in memory after GetItems, so the full collection is read; SingleOrDefault
        /// throws if two items share the id.
        /// </summary>
        public T GetItem(string id)
        {
            return GetItems().SingleOrDefault(a => (a as SharedObject.Data) != null && (a as SharedObject.Data).Id == id);
        }

        public IMongoCollection<T> GetCollection()
        {
            return Db.GetCollection<T>(CollectionName);
        }

        public IMongoQueryable<T> GetCollectionQuery()
        {
            return GetCollection().AsQueryable();
        }
    }
}
