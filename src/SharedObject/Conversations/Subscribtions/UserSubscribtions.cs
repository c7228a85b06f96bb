/*
 * Holds per-user subscription data in four groups: users, movies, series and persons. Each group
 * is a SubscribtionItems with two string lists, Subscribers and Subscriptions. Both classes are
 * data contracts, so every list travels with the serialized object.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.SharedObject.Conversations.Subscribtions
{
    [DataContract]
    public class UserSubscribtions
    {
        /// <summary>
        /// Every group starts as an empty SubscribtionItems, so callers can read all four groups
        /// without null checks unless a setter later assigns null.
        /// </summary>
        public UserSubscribtions()
        {
            Users = new SubscribtionItems();
            Movies = new SubscribtionItems();
            Series = new SubscribtionItems();
            Persons = new SubscribtionItems();
        }

        [DataMember]
        public SubscribtionItems Users { get; set; }

        [DataMember]
        public SubscribtionItems Movies { get; set; }

        [DataMember]
        public SubscribtionItems Series { get; set; }

        [DataMember]
        public SubscribtionItems Persons { get; set; }
    }

    [DataContract]
    public class SubscribtionItems
    {
        /// <summary>
        /// Both lists start empty rather than null, so Add and Count work right after construction.
        /// </summary>
        public SubscribtionItems()
        {
            Subscribers = new List<string>();
            Subscriptions = new List<string>();
        }

        [DataMember]
        public List<string> Subscribers { get; set; }

        [DataMember]
        public List<string> Subscriptions { get; set; }
    }
}
