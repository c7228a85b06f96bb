/*
 * Reads UserConversations records from the shared Mongo context by id list, by contact list, by
 * identifier or external login, or as pages of users whose profile is complete. The identifier
 * lookup decides which field to search by asking validators resolved from the Unity container. The
 * paged list ranks complete users by how many activities they have.
 */
using Common.Containers;
using Common.Datas;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using System.Linq;
using Common.Datas.CollectionFactories.Users;
using System.Collections.Generic;
using Unity;

namespace Common.Providers.Users
{
    public class UserProvider : IUserProvider
    {
        public IList<UserConversations> GetUserContacts(UserConversations user)
        {
            // The user's own id is removed from the contact ids first, so the user is not looked
            // up as their own contact; Contacts and Contacts.Users must be non-null.
            return MongoContext.Instance.UserConversationFactory.GetUsersAsContact(user.Contacts.Users.Where(a => a != user.Id).ToList());
        }

        public IList<UserConversations> GetUsers(IEnumerable<string> userids)
        {
            return MongoContext.Instance.UserConversationFactory.GetUsersByIds(userids);
        }

        public IList<UserConversations> GetUsers(int start, int offset)
        {
            // Orders by Activities.Count; start 0 with offset 10 gives the ten complete users with
            // the most activities.
            return GetCompleteUsers().OrderByDescending(a => a.Activities.Count).Skip(start).Take(offset).ToList();
        }

        public IQueryable<UserConversations> GetCompleteUsers()
        {
            // A user counts as complete only when name, first name, last name and photo are all
            // non-empty.
            return
                MongoContext.Instance.UserConversationFactory.GetCollectionQuery().Where(a => !string.IsNullOrEmpty(a.Name) && !string.IsNullOrEmpty(a.FirstName) && !string.IsNullOrEmpty(a.LastName) && !string.IsNullOrEmpty(a.Photo));
        }

        public IList<UserConversations> GetAllUsers()
        {
            return MongoContext.Instance.UserConversationFactory.GetItems();
        }

        public UserConversations GetUserByIdentifier(string identifier)
        {
            var container = UnityContainerCommon.GetContainer();
            // Checks run in order: a valid ObjectId is treated as a user id before any validator
            // runs, then email, then phone number; validators are resolved by the enum value's
            // name.
            if (identifier.IsObjectId())
            {
                return MongoContext.Instance.UserConversationFactory.GetUserByUserId(identifier);
            }
            if (container.Resolve<IValidator>(ValidatorType.Email.ToString()).IsValid(identifier))
            {
                return MongoContext.Instance.UserConversationFactory.GetUserByEmail(identifier);
            }
            if (container.Resolve<IValidator>(ValidatorType.PhoneNumber.ToString()).IsValid(identifier))
            {
                return MongoContext.Instance.UserConversationFactory.GetUserByPhoneNumber(identifier);
            }
            // An identifier matching none of the three throws NotSupportedException.
            throw new System.NotSupportedException("identifier");
        }

        public UserConversations GetUserByExternalAuthId(ExternalAuthProvider provider, string id)
        {
            // The provider picks which of the four authentication sub-objects has its Id compared.
            // A provider outside those four matches no one and yields null, and two matching users
            // make SingleOrDefault throw.
            return
                MongoContext.Instance.UserConversationFactory.GetCollectionQuery()
                    .SingleOrDefault(a => a.Authentications != null && 
                                          (provider == ExternalAuthProvider.Facebook && a.Authentications.FacebookAuthentication != null && a.Authentications.FacebookAuthentication.Id == id)
                                          || 
                                          (provider == ExternalAuthProvider.Google && a.Authentications.GoogleAuthentication != null && a.Authentications.GoogleAuthentication.Id == id) 
                                          ||
                                          (provider == ExternalAuthProvider.Outlook && a.Authentications.OutlookAuthentication!=null && a.Authentications.OutlookAuthentication.Id==id)
                                          ||
                                          (provider == ExternalAuthProvider.Twitter && a.Authentications.TwitterAuthentication!=null 
                                          && a.Authentications.TwitterAuthentication.Id == id)
                    );
        }
    }
}
