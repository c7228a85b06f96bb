/*
 * One movie URL with the UserPropagatedItemState it was propagated with; UserContactsSystem
 * matches these entries by Url.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [DataContract]
    public class UserPropagatedItem
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public UserPropagatedItemState State { get; set; }
    }
}
