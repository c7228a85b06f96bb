/*
 * Pages through the activities of all users rather than of one user. The provider returns the raw
 * activity records for start and offset, and the base class converts them into responses.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Activities.Models;
using Common.Providers.Users;
using NLog;
using Unity;

namespace Common.Core.Activities.Builders
{
    public class AllUserActivitiesBuilder : ActivitiesBuilder, IAllUserActivitiesBuilder
    {
        private readonly IUserActivitiesProvider _userActivitiesProvider;

        public AllUserActivitiesBuilder(ILogger logger) : base(logger)
        {
            // Resolved once per builder from the shared Unity container instead of being passed
            // in.
            _userActivitiesProvider = UnityContainerCommon.GetContainer().Resolve<IUserActivitiesProvider>();
        }

        public List<ActivityResponse> GetActivityResponses(int start, int offset)
        {
            var activies = _userActivitiesProvider.GetAllActivities(start, offset).ToList();
            return GetLocalActivityDatas(activies);
        }
    }
}
