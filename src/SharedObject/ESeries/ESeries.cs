/*
 * Defines the data contracts for a television series. Series extends Film with creators, status,
 * format, seasons and channels. Each Season holds its own episodes and the media and people lists
 * that films also carry. Channel and Episode are flat records. The constructors create every list
 * empty, so code that builds these objects can add to them at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.PersonBases;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.ESeries
{
    [Serializable]
    [DataContract]
    public class Channel : Data
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Logo { get; set; }
    }

    [Serializable]
    [DataContract]
    public class Episode
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public DateTime ProductionDate { get; set; }

        [DataMember]
        public int Duration { get; set; }

        [DataMember]
        public string Link { get; set; }
    }

    [Serializable]
    [DataContract]
    public class Season : IScriptedMedia
    {
        /// <summary>
        /// Starts every list empty, so Add can be called on a new season without a null check.
        /// </summary>
        public Season()
        {
            Episodes = new List<Episode>();
            Videos = new List<Video>();
            Photos = new List<Photo>();
            Actors = new List<Actor>();
            Directors = new List<Director>();
            Producers = new List<Producer>();
            Dvds = new List<Dvd>();
            Vods = new List<Vod>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public double Note { get; set; }

        [DataMember]
        public long Notants { get; set; }

        [DataMember]
        public int ProductionYear { get; set; }

        [DataMember]
        public DateTime ProductionDate { get; set; }

        [DataMember]
        public List<Episode> Episodes { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public List<Video> Videos { get; set; }

        [DataMember]
        public List<Photo> Photos { get; set; }

        [DataMember]
        public List<Actor> Actors { get; set; }

        [DataMember]
        public List<Director> Directors { get; set; }

        [DataMember]
        public List<Producer> Producers { get; set; }

        [DataMember]
        public List<Dvd> Dvds { get; set; }

        [DataMember]
        public List<Vod> Vods { get; set; }

        /// <summary>
        /// Needs a non-null Episodes list. A season named "Season 1" with 10 episodes gives "Season
        /// 1 - 10 episodes".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1} episodes", Name, Episodes.Count);
        }
    }

    /// <summary>
    /// BsonIgnoreExtraElements lets MongoDB documents that have fields this class lacks still load
    /// instead of failing.
    /// </summary>
    [Serializable]
    [DataContract]
    [BsonIgnoreExtraElements]
    public class Series : Film, IComparable
    {
        /// <summary>
        /// The Film base constructor runs first and already sets Photos. This sets Photos again to
        /// a new empty list and adds the series-only lists.
        /// </summary>
        public Series()
        {
            Creators = new List<Creator>();
            Seasons = new List<Season>();
            Channels = new List<Channel>();
            Photos = new List<Photo>();
        }

        [DataMember]
        public List<Creator> Creators { get; set; }

        [DataMember]
        public FilmStatus Status { get; set; }

        [DataMember]
        public string Format { get; set; }

        [DataMember]
        public List<Season> Seasons { get; set; }

        [DataMember]
        public List<Channel> Channels { get; set; }

        /// <summary>
        /// Null counts as smaller, so it returns 1. Any object that is not a Series throws.
        /// Otherwise names are compared ordinally by character code, so "Zorro" sorts before
        /// "arrow" because 'Z' (90) comes before 'a' (97).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var otherSeries = obj as Series;
            if (otherSeries == null)
            {
                throw new Exception(string.Format("Exception occur when object try cast to {0}.", GetType()));
            }
            return string.Compare(Name, otherSeries.Name, StringComparison.Ordinal);
        }
    }
}
