/*
 * Serializable record of a user's email address, with flags for whether it was activated and
 * whether a message was sent.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class EmailEntity
    {
        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public bool EmailIsActivated { get; set; }

        [DataMember]
        public bool EmailIsSent { get; set; }
    }
}
