/*
 * Returns one page of activity records across the whole collection, newest Date first; start 40
 * with offset 20 skips 40 and returns the next 20.
 */
using Common.Datas;
using Common.Datas.CollectionFactories.Activities;
using System.Collections.Generic;
using System.Linq;

namespace Common.Providers.Users
{
    public class UserActivitiesProvider : IUserActivitiesProvider
    {
        public IList<ActivityData> GetAllActivities(int start, int offset)
        {
            return
                MongoContext.Instance.Activities.GetCollectionQuery()
                    .OrderByDescending(a => a.Date)
                    .Skip(start)
                    .Take(offset)
                    .ToList();
        }
    }
}
