/*
 * Keeps one tracking record per user in MongoDB, keyed by the user Id. Each record holds the last
 * activity time, the invite-contacts dialog state and two never-ask flags. UpdateTracking is the
 * write path: it stamps LastActivity, then inserts through Create when no record has that Id, or
 * otherwise replaces the stored record. Create insists on a non-empty Id, because every lookup and
 * replace matches on it.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject;
using Evrifen.Service.Utilities;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Users
{
    [DataContract]
    public class UserTracking : Data
    {
        [DataMember]
        public AskingInviteContactsTracking InviteContactsDialog { get; set; }

        [DataMember]
        public DateTime LastActivity { get; set; }

        [DataMember]
        public bool CatInvestNeverAsk { get; set; }

        [DataMember]
        public bool TagInvestNeverAsk { get; set; }
    }

    public class UserTrackingCollectionFactory : CollectionFactory<UserTracking>
    {
        public UserTrackingCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }

        public void Create(UserTracking user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }
            // An empty Id is rejected as well as a null one, so every stored record can be found
            // again by GetUserById.
            if (user.Id.IsNullOrEmpty())
            {
                throw new Exception("user.id cannot be null");
            }
            Add(user);
        }

        public void UpdateTracking(UserTracking user)
        {
            // Uses local time. It is set before the branch so that both the insert and the replace
            // store it.
            user.LastActivity = DateTime.Now;
            // The existence check and the write are separate calls, so each update costs two round
            // trips.
            if (GetUserById(user.Id) == null)
            {
                Create(user);
                return;
            }
            var filter = Builders<UserTracking>.Filter.Eq(s => s.Id, user.Id);
            // Replaces the whole record by Id and blocks until the write completes.
            Db.GetCollection<UserTracking>(CollectionName).ReplaceOneAsync(filter, user).Wait();
        }

        public UserTracking GetUserById(string userid)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Id == userid);
        }
    }
}
