/*
 * Channel a conversation comes from, serialized by data contract; None is last with value 4, so an
 * unset field holds 0, the first member.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum ProviderConversationType
    {
        [EnumMember]
        Facebook,
        [EnumMember]
        Skype,
        [EnumMember]
        MicrosoftEmulator,
        [EnumMember]
        Test,
        [EnumMember]
        None
    }
}
