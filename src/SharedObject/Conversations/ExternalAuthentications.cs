/*
 * Holds a user's external sign-ins, with one slot each for Facebook, Google, Outlook and Twitter.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public class ExternalAuthentications
    {
        [DataMember]
        public ExternalAuthentication FacebookAuthentication { get; set; }

        [DataMember]
        public ExternalAuthentication GoogleAuthentication { get; set; }

        [DataMember]
        public ExternalAuthentication OutlookAuthentication { get; set; }

        [DataMember]
        public ExternalAuthentication TwitterAuthentication { get; set; }
    }

    /// <summary>
    /// One external sign-in, with the provider's user id, the provider kind and when it was
    /// recorded.
    /// </summary>
    [DataContract]
    public class ExternalAuthentication
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public ExternalAuthProvider Provider { get; set; }

        [DataMember]
        public System.DateTime CreateDate { get; set; }
    }
}
