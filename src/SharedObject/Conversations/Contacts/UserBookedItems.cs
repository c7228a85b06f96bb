/*
 * Data-contract wrapper for booked movies; the constructor starts an empty list, and
 * UserContactsSystem re-creates it if it arrives null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Contacts
{
    [DataContract]
    public class UserBookedItems
    {
        public UserBookedItems()
        {
            Movies = new List<MovieProjectedBooked>();
        }
        [DataMember]
        public List<MovieProjectedBooked> Movies { get; set; }
    }
}
