/*
 * Manages user documents that combine account data with one conversation history per messaging
 * provider. Each change loads a user, edits it in memory and writes the whole document back
 * through UpdateUser, a blocking replace by Id. AddUserConversation is the path for incoming
 * messages. It finds the user by provider and sender id, or creates one, then runs
 * UserConversationCompletor to refresh profile fields before the conversation is appended. The
 * provider type decides which nested conversations object a lookup matches on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Conversations;
using Evrifen.Service.Utilities;
using FacebookHttpLib;
using MongoDB.Driver;

namespace Common.Datas.CollectionFactories.Users
{
    public class UserConversationsCollectionFactory : CollectionFactory<UserConversations>
    {
        public UserConversationsCollectionFactory(MongoDatabaseBase db, string collectionName)
            : base(db, collectionName)
        {
        }
        public string CreateAccount(string firstName, string lastName, string email, byte[] passwordHash,
            byte[] passwordSalt)
        {
            var created = new UserConversations(firstName, lastName, email, passwordHash, passwordSalt);
            Add(created);
            // Reads the new document back by the Id the created object holds after Add, to confirm
            // that it was stored. If it cannot be found, the method throws instead of returning an
            // id.
            var user = GetCollectionQuery().SingleOrDefault(a => a.Id == created.Id);
            if (user == null)
            {
                throw new Exception(string.Format("User {0} {1} just created doesn't longer exist.",
                    firstName, lastName));
            }
            return user.Id;
        }

        public void UpdateAccount(string id, string firstName, string lastName)
        {
            // An unknown id throws, so callers never update a user that does not exist.
            var user = GetUserByUserId(id);
            if (user == null)
            {
                throw new Exception(string.Format("User with {0} doesn't exist.", id));
            }
            user.FirstName = firstName;
            user.LastName = lastName;
            // Name is rebuilt as first and last name joined by a space: "Ana" and "Lee" give "Ana
            // Lee". GetUserByName needs this exact string to match.
            user.Name = $"{firstName} {lastName}";
            UpdateUser(user);
        }

        public void ResetPassword(string userid, byte[] passwordHash,
            byte[] passwordSalt)
        {
            var user = GetUserByUserId(userid);
            if (user == null)
            {
                throw new Exception(string.Format("User with {0} doesn't exist.", userid));
            }
            user.PasswordHash = passwordHash;
            user.PasswordSalt = passwordSalt;
            UpdateUser(user);
        }

        /// <summary>
        /// Each provider matches the SenderId of its own nested conversations object. None returns
        /// null without a query, and an unlisted enum value throws. SingleOrDefault throws if two
        /// users share a sender id for the same provider.
        /// </summary>
        public UserConversations GetUserWithConversations(string senderId, ProviderConversationType type)
        {
            switch (type)
            {
                case ProviderConversationType.Facebook:
                    return GetCollectionQuery().SingleOrDefault(a => a.FacebookConversations.SenderId == senderId);
                case ProviderConversationType.MicrosoftEmulator:
                    return GetCollectionQuery().SingleOrDefault(a => a.MicrosoftEmulatorConversations.SenderId == senderId);
                case ProviderConversationType.Skype:
                    return GetCollectionQuery().SingleOrDefault(a => a.SkypeConversations.SenderId == senderId);
                case ProviderConversationType.Test:
                    return GetCollectionQuery().SingleOrDefault(a => a.TestConversations.SenderId == senderId);
                case ProviderConversationType.None:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        private void AddNewUserWithConversations(string senderId, ProviderConversationType type, ConversationItem conversation)
        {
            var user = new UserConversations(senderId, type);
            // Profile details are filled in before the conversation is added and the document is
            // inserted, so the first stored version already carries Name and Photo.
            CompleteInformations(user, type);
            user.AddConversation(type, conversation);
            Add(user);
        }

        public void UpdateUser(UserConversations conversations)
        {
            var filter = Builders<UserConversations>.Filter.Eq(s => s.Id, conversations.Id);
            // Replaces the whole document matched by Id and blocks until the write completes.
            // Fields changed elsewhere since the user was loaded are overwritten.
            Db.GetCollection<UserConversations>(CollectionName).ReplaceOneAsync(filter, conversations).Wait();
        }

        public void AddUserConversation(string senderId, ProviderConversationType type, ConversationItem conversation)
        {
            var user = GetUserWithConversations(senderId, type);
            if (user == null)
            {
                AddNewUserWithConversations(senderId, type, conversation);
            }
            else
            {
                // The profile is refreshed on every incoming conversation, not only for new users.
                // For Facebook this means one profile request per message.
                CompleteInformations(user, type);
                user.AddConversation(type, conversation);
                UpdateUser(user);
            }
        }

        private static void CompleteInformations(UserConversations user, ProviderConversationType type)
        {
            var completor = new UserConversationCompletor(user, type);
            completor.Complete();
        }

        public List<ConversationItem> GetPreviousConversations(string senderId, ProviderConversationType type, int offset)
        {
            var user = GetUserWithConversations(senderId, type);
            // Returns null when the sender is unknown or has no conversations for this provider.
            // Otherwise it returns at most offset items, newest first by CreatedDate.
            var conversations = user?.GetConversations(type);
            return conversations != null ?
                conversations
                .OrderByDescending(o => o.CreatedDate).Take(offset).ToList() : null;
        }

        public void SetLocation(string senderid, ProviderConversationType type, UserLocation location)
        {
            var user = GetUserWithConversations(senderid, type);
            if (user == null)
            {
                // An unknown sender is ignored without error, and no user is created.
                return;
            }
            user.UserLocation = location;
            UpdateUser(user);
        }

        public void ActivateEmail(string id)
        {
            // When no document has this id, nothing changes.
            var doc = GetCollectionQuery().SingleOrDefault(a => a.Id == id);
            if (doc == null)
            {
                return;
            }
            doc.Email.EmailIsActivated = true;
            UpdateUser(doc);
        }

        public void ActivatePhoneNumber(string id)
        {
            var doc = GetCollectionQuery().SingleOrDefault(a => a.Id == id);
            if (doc == null)
            {
                return;
            }
            doc.PhoneNumber.IsActivated = true;
            UpdateUser(doc);
        }

        public List<UserConversations> GetUsersAsContact(List<string> userids)
        {
            // Loads every user into memory and then keeps those whose Id is in the list.
            return GetCollectionQuery().ToList().Where(a => userids.Any(b => b == a.Id)).ToList();
        }

        public bool UserByEmailExist(string email)
        {
            // Users with no Email object are skipped, so a null email argument does not match
            // them.
            return GetCollectionQuery().Any(a => a.Email != null && a.Email.Email == email);
        }

        public bool UserByEmailPhoneNumberExist(string phoneNumber)
        {
            return GetCollectionQuery().Any(a => a.PhoneNumber != null && a.PhoneNumber.PhoneNumber == phoneNumber);
        }

        public UserConversations GetUserByEmail(string email)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Email != null && a.Email.Email == email);
        }

        public UserConversations GetUserByProviderLink(string link)
        {
            // One link is checked against the Facebook, Skype and emulator conversations. The
            // method throws if more than one user matches.
            return GetCollectionQuery()
                .SingleOrDefault(a => (a.FacebookConversations != null && a.FacebookConversations.Link == link)
                || (a.SkypeConversations != null && a.SkypeConversations.Link == link)
                || (a.MicrosoftEmulatorConversations != null && a.MicrosoftEmulatorConversations.Link == link));
        }
        public UserConversations GetUserByPhoneNumber(string phoneNumber)
        {
            // "+33..." and "0033..." are one number: only the international prefix is dropped.
            string WithoutPrefix(string number) => number.StartsWith("00") ? number.Substring(2) : number.TrimStart('+');
            // Filters with GetItems in memory, because the local prefix function runs in C#.
            // "+33612345678" and "0033612345678" both become "33612345678", while "0612345678"
            // stays unchanged and does not match them.
            return GetItems().SingleOrDefault(a =>
                a.PhoneNumber != null
                && !a.PhoneNumber.PhoneNumber.IsNullOrEmpty()
                && WithoutPrefix(a.PhoneNumber.PhoneNumber) == WithoutPrefix(phoneNumber));
        }

        public List<UserConversations> GetUsersByEmails(List<string> emails)
        {
            return GetCollectionQuery().Where(a => a.Email != null && emails.Contains(a.Email.Email)).ToList();
        }

        public List<UserConversations> GetUsersByIds(IEnumerable<string> ids)
        {
            // A null ids argument disables the filter and returns every user.
            return GetCollectionQuery().Where(a => ids == null || ids.Contains(a.Id)).ToList();
        }

        public List<UserConversations> GetUserByNames(string term)
        {
            // The term is lowercased and each user is checked in memory by HasThisName after the
            // whole collection is loaded.
            return GetCollectionQuery().ToList().Where(a => a.HasThisName(term.ToLower())).ToList();
        }

        public UserConversations GetUserByUserId(string userid)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Id == userid);
        }

        public UserConversations GetUserByName(string name)
        {
            return GetCollectionQuery().SingleOrDefault(a => a.Name == name);
        }
        public List<UserConversations> GetUsers(int start, int offset)
        {
            // Users are sorted by Name before paging. Offset is the number of users returned.
            return GetCollectionQuery().OrderBy(a => a.Name).Skip(start).Take(offset).ToList();
        }
    }

    /// <summary>
    /// Fills the display fields of one user from its provider type. Complete is meant to run before
    /// the user is saved.
    /// </summary>
    public class UserConversationCompletor
    {
        private readonly UserConversations _user;
        private readonly ProviderConversationType _type;
        public UserConversationCompletor(UserConversations user, ProviderConversationType type)
        {
            _user = user;
            _type = type;
        }
        public void Complete()
        {
            switch (_type)
            {
                case ProviderConversationType.Facebook:
                    // Fetches the Facebook profile by the user's sender id, then overwrites Name,
                    // Photo and, when Facebook conversations exist, their Link.
                    var profile = new FacebookApiHandler().GetFacebookProfile(_user.GetSenderId());
                    _user.Name = string.Format("{0} {1}", profile.FirstName, profile.LastName);
                    _user.Photo = profile.ProfilePic;
                    if (_user.FacebookConversations != null) _user.FacebookConversations.Link = profile.Link;
                    break;
                case ProviderConversationType.MicrosoftEmulator:
                    // Next(1, 100) yields 1 to 99, so emulator users get a new random name such as
                    // "User 42" on every call.
                    _user.Name = string.Format("User {0}", new Random().Next(1, 100));
                    _user.Photo = "http://bot.service.example/Images/profile.photo.png";
                    break;
                case ProviderConversationType.Skype:
                case ProviderConversationType.Test:
                // These providers leave the user's fields unchanged.
                case ProviderConversationType.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("_type", _type, null);
            }
        }
    }
}
