/*
 * Writes single activity records into the Activities store of the shared MongoContext instance.
 * Add inserts a new record, or updates the record that has the same id, and Remove deletes by id.
 * Both methods throw before touching the store when given a null activity or an id that fails the
 * IsNullOrEmpty check.
 */
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using Evrifen.Service.Utilities;
using System;
using System.Linq;

namespace Common.Updaters.Activities
{
    public class ActivityUpdater : IActivityUpdater
    {
        public void Add(ActivityData activity)
        {
            if (activity == null)
            {
                throw new ArgumentNullException("activity");
            }

            if (activity.Id.IsNullOrEmpty())
            {
                throw new Exception("Cannot save activity with empty's id");
            }

            // SingleOrDefault gives null when no record has this id and throws when more than one
            // does.
            var alreadyExisted = MongoContext.Instance.Activities.GetCollectionQuery()
                .SingleOrDefault(a => a.Id == activity.Id);

            if (alreadyExisted != null)
            {
                MongoContext.Instance.Activities.Update(activity);
                return;
            }

            MongoContext.Instance.Activities.Add(activity);
        }

        public void Remove(string activityId)
        {
            if (activityId.IsNullOrEmpty())
            {
                throw new ArgumentNullException("activityId");
            }

            MongoContext.Instance.Activities.Remove(activityId);
        }
    }
}
