/*
 * Builds the community feed for a user: the activities of the user's contacts and subscribed
 * users, merged, sorted newest first and paged. The user must exist and must have a Contacts
 * object. With neither contacts nor subscriptions, an empty list is returned before any contacts
 * or subscriptions are loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Core.Activities.Models;
using Common.Datas.CollectionFactories.Activities;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using MoreLinq;
using NLog;

namespace Common.Core.Activities.Builders
{
    public class UserCommunityActivitiesBuilder : ActivitiesBuilder, IUserActivitiesBuilder
    {
        public UserCommunityActivitiesBuilder(ILogger logger) : base(logger)
        {
        }

        public List<ActivityResponse> GetActivityDatas(string userid, int start, int offset)
        {
            if (Utility.IsNullOrEmpty(userid))
            {
                throw new ArgumentNullException("userid");
            }

            var user = UserProvider.GetUserByIdentifier(userid);
            if (user == null)
            {
                throw new ArgumentNullException(string.Format("user with id {0} does londer exist", userid));
            }

            if (user.Contacts == null)
            {
                throw new NullReferenceException(string.Format("{0} cannot be null", "Contacts"));
            }
            // A null or empty Contacts.Users counts as no contacts, and the null-conditional chain
            // treats any missing level of Subscribtions as no subscriptions.
            var noContacts = user.Contacts.Users == null || !user.Contacts.Users.Any();
            if (noContacts && !(user.Subscribtions?.Users?.Subscriptions?.Any() ?? false))
            {
                return new List<ActivityResponse>();
            }

            var contacts = noContacts ? new List<UserConversations>() : UserProvider.GetUserContacts(user);

            IList<UserConversations> subscribtions;
            if (user.Subscribtions?.Users?.Subscriptions != null)
            {
                subscribtions = UserProvider.GetUsers(user.Subscribtions?.Users?.Subscriptions);
            }
            else
            {
                subscribtions = new List<UserConversations>();
            }

            // Missing subscription data is still logged, even though an empty list has already
            // been used in its place.
            if (user.Subscribtions?.Users?.Subscriptions == null)
            {
                Logger.Error(string.Format("user {0} : user.Subscription or user.Subscription.Subscriptions cannot be null", user.Id));
            }

            // Union followed by DistinctBy on Id keeps a user who is both a contact and a
            // subscription only once, so their activities are not repeated. Offset acts as the
            // page size: for example, start 20 with offset 10 returns the 21st to 30th newest
            // activities.
            var activitiesList =
                contacts.Union(subscribtions).DistinctBy(a => a.Id)
                    .SelectMany(a => (a.Activities))
                    .OrderByDescending(a => a.Date)
                    .Skip(start).Take(offset)
                    .ToList();

            return GetLocalActivityDatas(activitiesList);
        }
    }
}
