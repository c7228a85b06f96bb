/*
 * Returns a single activity of a single user as a response. It validates the user id, loads the
 * user, finds the activity by id in the user's own Activities, and hands that activity to the base
 * conversion as a one-item list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.Models;
using Common.Exceptions;
using Evrifen.Service.Utilities;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class UserActivityBuilder : ActivitiesBuilder, IUserActivityBuilder
    {
        public UserActivityBuilder(ILogger logger)
            : base(logger)
        {
        }

        public ActivityResponse GetActivityResponse(string userid, string activityId)
        {
            if (Utility.IsNullOrEmpty(userid))
            {
                throw new ArgumentNullException("userid");
            }

            var user = UserProvider.GetUserByIdentifier(userid);
            if (user == null)
            {
                throw new UserNotExistException(userid);
            }

            // SingleOrDefault throws if two activities share the id, and a missing activity raises
            // ActivityNotExistException.
            var activity = user.Activities.SingleOrDefault(a => a.Id == activityId);
            if (activity == null)
            {
                throw new ActivityNotExistException(activityId.ToString(), userid);
            }
            
            // SingleOrDefault gives null when the conversion produces no response for the
            // activity.
            return GetLocalActivityDatas(new List<Datas.CollectionFactories.Activities.ActivityData>{activity}).SingleOrDefault();
        }
    }
}
