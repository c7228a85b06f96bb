/*
 * Records who liked an item and when; items keep these in their Likes lists.
 */
using System;
using System.Runtime.Serialization;

namespace Common.SharedObject
{
    [DataContract]
    public class Like
    {
        [DataMember]
        public string Liker { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
    }
}
