/*
 * Data-contract record of a user's phone number and whether it has been activated.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class PhoneNumberEntity
    {
        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public bool IsActivated { get; set; }
    }
}
