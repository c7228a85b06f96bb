/*
 * Base for stored entities that can be named, linked, liked, commented on and subscribed to.
 * KnownType lets the data contract serializer accept the listed subclasses where CommonEntity or
 * Data is declared. BsonIgnoreExtraElements skips unknown fields in stored documents instead of
 * failing the load.
 */
using System;
using System.Collections.Generic;
using Evrifen.Bot.UI.Core.Prenouns.Memorizers;
using MongoDB.Bson.Serialization.Attributes;
using System.Runtime.Serialization;
using Common.Updaters.Notes;
using Common.SharedObject.Critics;
using Common.SharedObject.Conversations.Subscribtions;
using Common.Core.Activities;
using MongoDB.Bson;
using Evrifen.Service.Utilities;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(Film))]
    [KnownType(typeof(Cinemas.Cinema))]
    [KnownType(typeof(ESeries.Series))]
    [KnownType(typeof(Persons.Person))]
    [BsonIgnoreExtraElements]
    public class CommonEntity : Data, IPrenounableItem, ILikeables, ICommentables, IActivityEntityItem
    {
        /// <summary>
        /// Only these three lists are created; CriticsFromComments and SubscribedUsers stay null
        /// until assigned.
        /// </summary>
        public CommonEntity()
        {
            ExtraNames = new List<string>();
            Likes = new List<Like>();
            Comments = new List<LocalComment>();
        }

        [DataMember]
        public string Link { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public List<string> ExtraNames { get; set; }
        [DataMember]
        public CriticsFromComments CriticsFromComments { get; set; }
        [DataMember]
        public DateTime? ParsedDate { get; set; }
        [DataMember]
        public List<LocalComment> Comments { get; set; }
        [DataMember]
        public List<Like> Likes { get; set; }
        [DataMember]
        public SubscribtionItems SubscribedUsers { get; set; }
        
        #region Member
        /// <summary>
        /// Only the &amp;amp; entity is decoded; a name that Utility.IsNullOrEmpty rejects is shown
        /// as [name not given].
        /// </summary>
        public override string GetName()
        {
            return Utility.IsNullOrEmpty(Name) ? "[name not given]" : Name.Replace("&amp;", "&");
        }
        public override string GetLink()
        {
            return Utility.IsNullOrEmpty(Link) ? string.Empty : Link;
        }
        #endregion

        /// <summary>
        /// Built from the runtime type's full name plus _Key, so every instance of one subclass
        /// shares the same key.
        /// </summary>
        public string GetKey()
        {
            return string.Format("{0}_Key", GetType());
        }

        /// <summary>
        /// Delegates to GetIdStr, so the same requirement that Id be set applies here.
        /// </summary>
        public string GetId()
        {
            return GetIdStr();
        }
    }
}
