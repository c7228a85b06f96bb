/*
 * Serializable holder for one user's dialog state, stored as a single string.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class Botperuserinconversationdata
    {
        [DataMember]
        public string DialogState { get; set; }
    }
}
