/*
 * One navigation step: the query entered and the level it belongs to.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations
{
    [Serializable]
    [DataContract]
    public class NavigateSessionItem
    {
        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public int Level { get; set; }
    }
}
