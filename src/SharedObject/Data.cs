/*
 * Root of the stored types, supplying the document id, the update date and overridable display
 * hooks. The id is a string in code but is stored as a database ObjectId through
 * BsonRepresentation.
 */
using System;
using System.Runtime.Serialization;
using Common.Core.Extractors;
using Evrifen.Service.Utilities;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(Film))]
    [KnownType(typeof(Cinemas.Cinema))]
    [KnownType(typeof(ESeries.Series))]
    [KnownType(typeof(Persons.Person))]
    public class Data : ISearchedResult,IEntityExtractable
    {
        [DataMember]
        [BsonId]
        [BsonRepresentation(BsonType.ObjectId)]
        public string Id { get; set; }
        [DataMember]
        public DateTime? UpdatedDate { get; set; }

        /// <summary>
        /// Id must be set before this is called; calling ToString on a null Id throws.
        /// </summary>
        public string GetIdStr()
        {
            return Id.ToString();
        }
            
        /// <summary>
        /// Returns placeholder text unless a subclass overrides it, as CommonEntity does for name
        /// and link.
        /// </summary>
        public virtual string GetName()
        {
            return "*****to definied on override GetName method";
        }
        public virtual string GetLink()
        {
            return "*****to definied on override GetLink method";
        }
        public virtual string GetImage()
        {
            return "*****to definied on override GetImage method";
        }
    }
}
