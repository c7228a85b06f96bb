/*
 * Holds the data-contract form of a suggested movie, which the suggestion builders fill and
 * return. Only members marked DataMember are serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Suggestions.Movies.FavoritesActors;
using Common.SharedObject;
using Common.SharedObject.Award;

namespace Common.Core.Users.Suggestions.Movies.Models
{
    [DataContract]
    public class SuggestedUserMovieModel
    {
        /// <summary>
        /// Every list except ExternalNotes starts empty, so builders can add to them or leave them,
        /// and ToString can count Awards and Actors.
        /// </summary>
        public SuggestedUserMovieModel()
        {
            Categories = new List<string>();
            UserTags = new List<string>();
            OthersTags = new List<string>();
            Awards = new List<AwardForFilmWithImage>();
            Actors = new List<ActorWithMovieLiked>();
            Vods = new List<VodWithImage>();
            Videos = new List<Video>();
        }

        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Image { get; set; }
        [DataMember]
        public DateTime ReleaseDate { get; set; }
        [DataMember]
        public List<string> Categories { get; set; }
        [DataMember]
        public List<string> UserTags { get; set; }
        [DataMember]
        public List<string> OthersTags { get; set; }
        [DataMember]
        public List<VodWithImage> Vods { get; set; }
        [DataMember]
        public List<Video> Videos { get; set; }
        /// <summary>
        /// The constructor does not create this list, so it stays null unless assigned.
        /// </summary>
        [DataMember]
        public List<ExternalNote> ExternalNotes { get; set; }

        [DataMember]
        public List<AwardForFilmWithImage> Awards { get; set; }
        [DataMember]
        public List<ActorWithMovieLiked> Actors { get; set; }

        public override string ToString()
        {
            // Relies on Awards and Actors not being set to null; for example, a movie named X with
            // two awards and five actors prints X - awards - 2 - actors - 5.
            return $"{Name} - awards - {Awards.Count} - actors - {Actors.Count}";
        }
    }
}
