/*
 * Returns one page of a user's activities, newest first. It rejects an empty userid and throws
 * when the user provider returns no user. It sorts all of that user's activities by Date in
 * descending order and passes the page to GetLocalActivityDatas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using NLog;
using Evrifen.Service.Utilities;

namespace Common.Core.Activities.Builders
{
    public class UserActivitiesBuilder : ActivitiesBuilder, IUserActivitiesBuilder
    {
        public UserActivitiesBuilder(ILogger logger) : base(logger)
        {
        }

        public List<ActivityResponse> GetActivityDatas(string userid, int start, int offset)
        {
            if(userid.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(userid));

            var user = UserProvider.GetUserByIdentifier(userid);
            if(user == null)
                throw new ArgumentNullException($"user with id {userid} does londer exist");

            // Sorting happens before Skip/Take, so pages follow date order. For example, start=0
            // and offset=20 gives the 20 most recent activities.
            var activities = user.Activities.OrderByDescending(a => a.Date)
                .Skip(start)
                .Take(offset).ToList();

            return GetLocalActivityDatas(activities);
        }
    }
}
