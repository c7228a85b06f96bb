using System;
using System.Runtime.Serialization;
using Evrifen.Service.Utilities;
using MongoDB.Bson;

namespace Common.SharedObject.Cinemas
{
    /// <summary>
    /// An announced trailer for a film or another entity, built from a feed item. Its Video copies
    /// the entity's link and title.
    /// </summary>
    [DataContract]
    public class Trailer :Data, IRssParserModel
    {
        [DataMember]
        public string EntityName { get; set; }

        [DataMember]
        public string EntityLink { get; set; }

        [DataMember]
        public Video Video { get; set; }
        [DataMember]
        public DateTime Date { get; set; }

        public Trailer()
        {
        }

        /// <summary>
        /// Video.Link and Video.Title copy the entity values, so all three links match after
        /// construction.
        /// </summary>
        public Trailer(string link, string title, DateTime date, string photo)
        {
            EntityLink = link;
            EntityName = title;
            Date = date;
            Video = new Video { Link = EntityLink, Title = EntityName, Image = photo };
        }

        public bool IsValidated()
        {
            // A date left at DateTime.MinValue counts as not set, so the trailer is rejected.
            return !EntityName.IsNullOrEmpty() && !EntityLink.IsNullOrEmpty() && Date > DateTime.MinValue;
        }

        /// <summary>
        /// The trailer's link is its entity's link.
        /// </summary>
        public override string GetLink()
        {
            return EntityLink;
        }
    }
}
