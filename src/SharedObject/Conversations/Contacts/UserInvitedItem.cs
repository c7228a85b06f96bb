/*
 * Data-contract pair of a user identifier and its UserInvitedProgressType, kept in
 * UserContactsSystem.InvitedUsers.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [DataContract]
    public class UserInvitedItem
    {
        [DataMember]
        public string UserIdentifier { get; set; }

        [DataMember]
        public UserInvitedProgressType Type { get; set; }
    }
}
