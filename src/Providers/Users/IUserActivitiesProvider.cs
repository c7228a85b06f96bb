/*
 * GetAllActivities returns an IList of ActivityData limited by start and offset.
 */
using System.Collections.Generic;
using Common.Datas.CollectionFactories.Activities;

namespace Common.Providers.Users
{
    public interface IUserActivitiesProvider
    {
        IList<ActivityData> GetAllActivities(int start, int offset);
    }
}
