/*
 * Data-contract enum of four external login providers, Facebook 0 to Twitter 3; IUserProvider
 * looks users up by it.
 */
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [DataContract]
    public enum ExternalAuthProvider
    {
        [EnumMember]
        Facebook = 0,
        [EnumMember]
        Google,
        [EnumMember]
        Outlook,
        [EnumMember]
        Twitter
    }
}
