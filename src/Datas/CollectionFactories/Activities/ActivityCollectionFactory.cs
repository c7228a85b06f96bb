/*
 * Replaces and deletes activity documents by Id in the MongoDB collection supplied by the
 * CollectionFactory base through Db and CollectionName. Each call blocks on Wait until the
 * driver's async operation completes.
 */
using Common.SharedObject;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Activities
{
    public class ActivityCollectionFactory : CollectionFactory<ActivityData>
    {
        public ActivityCollectionFactory(MongoDatabaseBase db, string collectionName) : 
            base(db, collectionName)
        {
        }

        public void Update(ActivityData activity)
        {
            var filter = Builders<ActivityData>.Filter.Eq(s => s.Id, activity.Id);
            // ReplaceOneAsync without options does not upsert, so an activity whose Id matches no
            // stored document leaves the collection unchanged.
            Db.GetCollection<ActivityData>(CollectionName).ReplaceOneAsync(filter, activity).Wait();
        }

        public void Remove(string activityId)
        {
            Db.GetCollection<ActivityData>(CollectionName).DeleteOneAsync(Builders<ActivityData>.Filter.Eq(s => s.Id, activityId)).Wait();
        }
    }
}
