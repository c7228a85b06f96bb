/*
 * Groups the items propagated to one contact, keyed by UserId, in three lists that the constructor
 * starts empty. UserContactsSystem reads and writes only MoviesShared, with no null check, so an
 * instance deserialized without that member would throw there.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [Serializable, DataContract]
    public class UserPropagatedItems
    {
        public UserPropagatedItems()
        {
            MoviesShared = new List<UserPropagatedItem>();
            SeriesShared = new List<UserPropagatedItem>();
            EmissionsShared = new List<UserPropagatedItem>();
        }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public List<UserPropagatedItem> MoviesShared { get; set; }

        [DataMember]
        public List<UserPropagatedItem> SeriesShared { get; set; }

        [DataMember]
        public List<UserPropagatedItem> EmissionsShared { get; set; }
    }
}
