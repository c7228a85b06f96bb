/*
 * Describes a provider's contributed movie lists: a provider holds a set of named categories, and
 * each category holds movie entries with a name and a year. Only the provider derives from Data,
 * so it alone carries the stored Id; categories and movies are nested inside it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject
{
    [Serializable]
    [DataContract]
    public class ContributionMoviesCategory : IEquatable<ContributionMoviesCategory>
    {
        public ContributionMoviesCategory()
        {
            Movies = new List<ContributionMoviesItem>();
            ExtraNames = new List<string>();
        }
        
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public List<string> ExtraNames { get; set; }
        [DataMember]
        public string Searcheable { get; set; }
        [DataMember]
        public List<ContributionMoviesItem> Movies { get; set; }
        /// <summary>
        /// Equality uses Name alone, with case-sensitive ordinal comparison; Id, ExtraNames,
        /// Searcheable and Movies are ignored.
        /// </summary>
        public bool Equals(ContributionMoviesCategory other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return Name.Equals(other.Name);
        }

        public override int GetHashCode()
        {
            return Name?.GetHashCode() ?? 0;
        }
    }
    [Serializable]
    [DataContract]
    public class ContributionMoviesProvider : Data
    {
        public ContributionMoviesProvider()
        {
            // Categories starts as an empty HashSet so categories can be added straight away.
            Categories=new HashSet<ContributionMoviesCategory>();
        }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public DateTime UpdateDate { get; set; }
        [DataMember]
        public HashSet<ContributionMoviesCategory> Categories { get; set; }
    }
    [Serializable]
    [DataContract]
    public class ContributionMoviesItem : IEquatable<ContributionMoviesItem>
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Year { get; set; }

        /// <summary>
        /// Year is ignored, so Alien 1979 and Alien 1986 compare equal, while alien differs.
        /// </summary>
        public bool Equals(ContributionMoviesItem other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return Name.Equals(other.Name);
        }

        public override int GetHashCode()
        {
            return Name?.GetHashCode() ?? 0;
        }
    }
}
