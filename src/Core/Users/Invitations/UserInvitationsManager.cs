/*
 * Keeps the list of people a user has invited on the user's contacts. It adds entries marked
 * Invited and later changes an entry's progress type, then saves the whole user through the
 * resolved updater after each change. Both methods work on a user object the caller has already
 * loaded, and entries are matched by exact, case-sensitive identifier.
 */
using System;
using System.Linq;
using Common.Containers;
using Common.Exceptions;
using Common.Providers.Users;
using Common.SharedObject.Conversations.Contacts;
using Common.Updaters.Users;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Invitations
{
    public class UserInvitationsManager : IUserInvitationsManager
    {
        private readonly IUserUpdater _userUpdater;

        public UserInvitationsManager()
        {
            _userUpdater = UnityContainerCommon.GetContainer().Resolve<IUserUpdater>();
        }

        public void AddNewInvitation(Common.SharedObject.Conversations.UserConversations user, string userIdentifier)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            if (userIdentifier.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userIdentifier));
            }
            if (user.Contacts == null)
            {
                throw new ArgumentNullException(nameof(user.Contacts));
            }
            // A missing invitation list is created rather than rejected, so a user's first
            // invitation works.
            if (user.Contacts.InvitedUsers == null)
            {
                user.Contacts.InvitedUsers = new System.Collections.Generic.List<UserInvitedItem>();
            }

            // An identifier already in the list is not added again, which keeps at most one entry
            // per identifier; the user is still saved either way.
            if (user.Contacts.InvitedUsers.TrueForAll(a => a.UserIdentifier != userIdentifier))
            {
                user.Contacts.InvitedUsers.Add(new UserInvitedItem
                {
                    UserIdentifier = userIdentifier,
                    Type = UserInvitedProgressType.Invited
                });
            }

            _userUpdater.UpdateUser(user);
        }

        public void UpdateUserInvitedStatus(Common.SharedObject.Conversations.UserConversations user, string userIdentifier,
            UserInvitedProgressType type)
        {
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }
            if (userIdentifier.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(userIdentifier));
            }
            if (user.Contacts == null)
            {
                throw new ArgumentNullException(nameof(user.Contacts));
            }
            if (user.Contacts.InvitedUsers == null)
            {
                throw new ArgumentNullException(nameof(user.Contacts.InvitedUsers));
            }

            // SingleOrDefault relies on the one-entry-per-identifier rule kept by
            // AddNewInvitation; two matching entries would make it throw
            // InvalidOperationException.
            var invited = user.Contacts.InvitedUsers.SingleOrDefault(a => a.UserIdentifier == userIdentifier);
            // An identifier that was never added is reported as an ArgumentNullException naming
            // invited.
            if (invited == null)
            {
                throw new ArgumentNullException(nameof(invited));
            }

            invited.Type = type;

            _userUpdater.UpdateUser(user);
        }
    }
}
