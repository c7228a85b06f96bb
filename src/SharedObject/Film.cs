/*
 * Film is the serialized and stored film record: a CommonEntity with scalar details and many lists
 * of media, crew, tags, awards, critics and VOD providers. The constructor creates those lists
 * empty. Its query methods read the lists: the Has checks guard against null lists, the Is checks
 * match a person by Link, GetAllParticipants merges six crew lists, and GetAward filters award
 * items by status. The KnownType attributes let the data contract serializer read Cinema and
 * Series where Film is declared. The smaller contracts that follow are name/link records, a
 * suggestion list with a compile flag, photo equality by image, a video completeness check and a
 * reflective Vod copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Critics;
using Common.SharedObject.ESeries;
using Common.SharedObject.PersonBases;
using Common.SharedObject.PersonBases.TechnicianMembers;
using Evrifen.Service.Utilities;
using MongoDB.Bson.Serialization.Attributes;
using MoreLinq;

namespace Common.SharedObject
{
    [Serializable]
    [BsonIgnoreExtraElements]
    [DataContract]
    [KnownType(typeof(Cinema))]
    [KnownType(typeof(Series))]
    public class Film : CommonEntity, IScriptedMedia
    {
        /// <summary>
        /// Creates every list and LocalCritics empty. SpectatorCritics is not set here and stays
        /// null until assigned, and so do the strings and nullable values.
        /// </summary>
        public Film()
        {
            Categories = new List<CategoryBase>();
            Photos = new List<Photo>();
            Videos = new List<Video>();
            Directors = new List<Director>();
            Actors = new List<Actor>();
            Writers = new List<Writer>();
            Producers = new List<Producer>();
            ArtisticDirectors = new List<ArtisticDirector>();
            ArtisticSupervisors = new List<ArtisticSupervisor>();
            CastingDirectors = new List<CastingDirector>();
            ChiefEditors = new List<ChiefEditor>();
            PhotographicDirectors = new List<PhotographicDirector>();
            ProductionDesigners = new List<ProductionDesigner>();
            Wardrobes = new List<Wardrobe>();
            ExtraNames = new List<string>();
            Tags = new List<string>();
            Awards = new List<AwardForFilm>();
            LocalCritics = new EvaluatePack();
            ExternalNotes = new List<ExternalNote>();
            Vods = new List<Vod>();
            DeepTags = new List<DeepTags>();
        }

        /// <summary>
        ///     Photo of the film
        /// </summary>
        [DataMember]
        public string Photo { get; set; }

        /// <summary>
        ///     Film Nationality
        /// </summary>
        [DataMember]
        public string Nationality { get; set; }

        /// <summary>
        ///     Press evaluation note
        /// </summary>
        [DataMember]
        public double PressNote { get; set; }

        /// <summary>
        ///     User evaluation note
        /// </summary>
        [DataMember]
        public double SpectatorNote { get; set; }

        /// <summary>
        ///     Film Synopsis
        /// </summary>
        [DataMember]
        public string Synopsis { get; set; }

        /// <summary>
        ///     All film photos
        /// </summary>
        [DataMember]
        public List<Photo> Photos { get; set; }

        /// <summary>
        ///     All film videos
        /// </summary>
        [DataMember]
        public List<Video> Videos { get; set; }

        /// <summary>
        ///     List of film directors
        /// </summary>
        [DataMember]
        public List<Director> Directors { get; set; }

        /// <summary>
        ///     List of film actors
        /// </summary>
        [DataMember]
        public List<Actor> Actors { get; set; }

        /// <summary>
        ///     All categories
        /// </summary>
        [DataMember]
        public List<CategoryBase> Categories { get; set; }

        /// <summary>
        ///     List of film writers
        /// </summary>
        [DataMember]
        public List<Writer> Writers { get; set; }

        /// <summary>
        ///     All producers
        /// </summary>
        [DataMember]
        public List<Producer> Producers { get; set; }

        /// <summary>
        ///     All artistic directors
        /// </summary>
        [DataMember]
        public List<ArtisticDirector> ArtisticDirectors { get; set; }

        /// <summary>
        /// Like ChiefEditors, ProductionDesigners, PhotographicDirectors and Wardrobes, this list
        /// is not read by HasParticipants or GetAllParticipants.
        /// </summary>
        [DataMember]
        public List<ArtisticSupervisor> ArtisticSupervisors { get; set; }

        /// <summary>
        ///     All casting directors
        /// </summary>
        [DataMember]
        public List<CastingDirector> CastingDirectors { get; set; }

        [DataMember]
        public List<ChiefEditor> ChiefEditors { get; set; }

        /// <summary>
        ///     All photographic directors
        /// </summary>
        [DataMember]
        public List<PhotographicDirector> PhotographicDirectors { get; set; }

        [DataMember]
        public List<ProductionDesigner> ProductionDesigners { get; set; }

        /// <summary>
        ///     All wardrobe
        /// </summary>
        [DataMember]
        public List<Wardrobe> Wardrobes { get; set; }

        /// <summary>
        /// Films tags
        /// </summary>
        [DataMember]
        public List<string> Tags { get; set; }

        /// <summary>
        /// A separate list from the plain Tags strings that GetTagChainNames and GetTags use.
        /// </summary>
        [DataMember]
        public List<DeepTags> DeepTags { get; set; }

        /// <summary>
        ///     List of criteria
        /// </summary>
        [DataMember]
        public SpectatorCritics SpectatorCritics { get; set; }

        /// <summary>
        /// Movie awards
        /// </summary>
        [DataMember]
        public List<AwardForFilm> Awards { get; set; }

        /// <summary>
        /// Critics evaluation
        /// </summary>
        [DataMember]
        public EvaluatePack LocalCritics { get; set; }

        /// <summary>
        /// External web site notes
        /// </summary>
        [DataMember]
        public List<ExternalNote> ExternalNotes { get; set; }

        /// <summary>
        /// Vod providers
        /// </summary>
        [DataMember]
        public List<Vod> Vods { get; set; }

        /// <summary>
        /// Use for complete specific property on movie
        /// </summary>
        [DataMember]
        public bool? AreadyParsed { get; set; }

        /// <summary>
        /// Use for indexing local critics
        /// </summary>
        [DataMember]
        public DateTime? CriticsParseDate { get; set; }

        /// <summary>
        ///     return photo
        /// </summary>
        public override string GetImage()
        {
            // Returns the single Photo string, not an entry from the Photos list.
            return Photo;
        }

        /// <summary>
        /// For each award with at least one item of the given status, builds a new AwardForFilm
        /// that holds only those items, with repeats removed by the items' own equality. Each new
        /// award gets only its matching items; nothing else is copied from its source. Awards that
        /// then share a GetKey are collapsed to the first one. Example: source awards with items
        /// [win, nomination] and [nomination], queried for nomination, give two one-item awards
        /// before the key filter. ForEach and DistinctBy come from MoreLinq and run eagerly.
        /// </summary>
        public List<AwardForFilm> GetAward(AwardType type)
        {
            var awards = new List<AwardForFilm>();
            Awards.Where(a => a.Items.Any(b => b.Status == type)).ForEach(b =>
            {
                var award = new AwardForFilm();
                b.Items.Where(a => a.Status == type).DistinctBy(a => a).ForEach(c => award.Items.Add(c));
                awards.Add(award);
            });

            return awards.DistinctBy(a => a.GetKey()).ToList();
        }

        /// <summary>
        ///     List tag on a chain
        /// </summary>
        public string GetTagChainNames()
        {
            // With ["a","b","c"] the first n-1 tags are quoted and comma-joined, then the last is
            // added after " et ", giving "'a', 'b' et 'c'". Two tags give "'a' et 'b'". One tag is
            // returned as is, with no quotes, and an empty list gives null.
            if (Tags.Count > 1)
            {
                return Tags.Take(Tags.Count - 1).Select(a => "'" + a + "'").Aggregate((a, b) => a + ", " + b) + " et '" +
                       Tags.Last() + "'";
            }
            return Tags.FirstOrDefault();
        }

        public override string GetLink()
        {
            return Link;
        }

        /// <summary>
        ///     List all categories
        /// </summary>
        public List<string> GetCategories()
        {
            // Returns the category names in list order. An empty Categories list gives a new empty
            // list.
            return Categories.Any() ? Categories.Select(a => a.Name).ToList() : new List<string>();
        }

        /// <summary>
        ///     Return all films tags
        /// </summary>
        public List<string> GetTags()
        {
            // Returns the film's own list, not a copy, so a caller that changes it changes the
            // film's tags.
            return Tags;
        }

        /// <summary>
        ///     Methods used to test if film have a Promotional Photo
        /// </summary>
        public bool HasPromotionalPhoto()
        {
            // Checks only the Photo string; an entry in the Photos list does not count.
            return !Utility.IsNullOrEmpty(Photo);
        }

        public bool HasParticipants()
        {
            // Covers the same six crew groups that GetAllParticipants gathers. Any one non-empty
            // group makes it true.
            return HasActors() || HasProducers() || HasDirectors() || HasArtisticDirectors() || HasCastingDirectors() ||
                   HasWriters();
        }

        public bool HasDirectors()
        {
            return Directors != null && Directors.Any();
        }

        public bool IsDirector(string link)
        {
            // Matches by exact, case-sensitive Link string. A null or empty Directors list gives
            // false through the HasDirectors guard. The other Is methods follow the same pattern
            // for their lists.
            return HasDirectors() && Directors.Any(a => a.Link == link);
        }

        public bool HasActors()
        {
            return Actors != null && Actors.Any();
        }

        public bool IsActor(string link)
        {
            return HasActors() && Actors.Any(a => a.Link == link);
        }

        public bool HasProducers()
        {
            return Producers != null && Producers.Any();
        }

        public bool IsProducer(string link)
        {
            return HasProducers() && Producers.Any(a => a.Link == link);
        }

        public bool HasArtisticDirectors()
        {
            return ArtisticDirectors != null && ArtisticDirectors.Any();
        }

        public bool IsArtisticDirector(string link)
        {
            return HasArtisticDirectors() && ArtisticDirectors.Any(a => a.Link == link);
        }

        public bool HasCastingDirectors()
        {
            return CastingDirectors != null && CastingDirectors.Any();
        }

        public bool IsCastingDirector(string link)
        {
            return HasCastingDirectors() && CastingDirectors.Any(a => a.Link == link);
        }

        public bool HasWriters()
        {
            return Writers != null && Writers.Any();
        }

        public bool IsWriter(string link)
        {
            return HasWriters() && Writers.Any(a => a.Link == link);
        }

        public List<PersonBases.PersonBase> GetAllParticipants()
        {
            // Adds actors, producers, directors, artistic directors, casting directors and
            // writers, in that order, and skips null lists. A person listed in two roles appears
            // twice. The list is new, but it holds the film's own person objects.
            var list = new List<PersonBase>();
            if (Actors != null && Actors.Any())
            {
                list.AddRange(Actors);
            }
            if (Producers != null && Producers.Any())
            {
                list.AddRange(Producers);
            }
            if (Directors != null && Directors.Any())
            {
                list.AddRange(Directors);
            }
            if (ArtisticDirectors != null && ArtisticDirectors.Any())
            {
                list.AddRange(ArtisticDirectors);
            }
            if (CastingDirectors != null && CastingDirectors.Any())
            {
                list.AddRange(CastingDirectors);
            }
            if (Writers != null && Writers.Any())
            {
                list.AddRange(Writers);
            }
            return list;
        }

        /// <summary>
        /// Null-safe, like the crew checks; false for a null or empty Vods list.
        /// </summary>
        public bool HasVods()
        {
            return Vods != null && Vods.Any();
        }

        public bool HasAwards()
        {
            return Awards != null && Awards.Any();
        }
    }

    [DataContract]
    [Serializable]
    public class FilmBase : Data, IFilmBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Link { get; set; }

        public override string GetName()
        {
            // Decodes only the HTML entity "&amp;", so "Fast &amp; Furious" becomes "Fast &
            // Furious". A name that Utility.IsNullOrEmpty rejects gives the placeholder text.
            return !Utility.IsNullOrEmpty(Name) ? Name.Replace("&amp;", "&") : "[name not given]";
        }

        public override string GetLink()
        {
            return Link;
        }
    }

    [DataContract]
    public class ProjectedMovie : Data, IRssParserModel
    {
        public ProjectedMovie()
        {
            // None marks an unset type, so a movie built this way fails IsValidated until a real
            // type is assigned.
            Type = MovieProjectedType.None;
        }

        public ProjectedMovie(string link, MovieProjectedType type)
        {
            Link = link;
            Type = type;
        }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public MovieProjectedType Type { get; set; }

        public bool IsValidated()
        {
            // Both parts are needed: a non-empty link and a type other than None.
            return !Utility.IsNullOrEmpty(Link) && Type != MovieProjectedType.None;
        }

        public override string GetLink()
        {
            return Link;
        }
    }

    [DataContract]
    public class MoviesToSuggest : Data, IMoviesToSuggest
    {
        public MoviesToSuggest()
        {
            Items = new List<MoviesToSuggestItem>();
        }

        [DataMember]
        public List<MoviesToSuggestItem> Items { get; set; }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public bool ToCompile { get; set; }

        /// <summary>
        /// Reports the ToCompile flag. LockCompile clears it, so ToCompute returns false until
        /// ToCompile is set true again; nothing in this class sets it true.
        /// </summary>
        public bool ToCompute()
        {
            return ToCompile;
        }

        public void LockCompile()
        {
            ToCompile = false;
        }
    }

    [DataContract]
    public class MoviesToSuggestItem
    {
        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public bool Suggested { get; set; }
    }

    [DataContract]
    public class Photo : IEquatable<Photo>
    {
        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public string Image { get; set; }

        [DataMember]
        public int Width { get; set; }

        [DataMember]
        public int Height { get; set; }

        [DataMember]
        public int Length { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public int? ProfileScore { get; set; }

        [DataMember]
        public PhotoType Type { get; set; }

        /// <summary>
        /// Two photos are equal when their Image strings are equal; Link, size, date, score and
        /// type are ignored.
        /// </summary>
        public bool Equals(Photo other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return Image.Equals(other.Image);
        }

        public override int GetHashCode()
        {
            // Hashes the same Image value that Equals compares, with 0 for a null image, so equal
            // photos get equal hashes.
            return Image?.GetHashCode() ?? 0;
        }
    }

    [Serializable]
    [DataContract]
    public class Video
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Link { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public VideoType Type { get; set; }

        [DataMember]
        public string Image { get; set; }

        [DataMember]
        public TimeSpan Time { get; set; }

        [DataMember]
        public int ViewNumber { get; set; }

        public bool IsComplete()
        {
            // Title, Link and Image must all be non-empty, and Image must also match
            // Utility.UrlPattern; Regex.IsMatch succeeds on a match anywhere in the string unless
            // the pattern is anchored.
            return !Utility.IsNullOrEmpty(Title) && !Utility.IsNullOrEmpty(Link) && !Utility.IsNullOrEmpty(Image) &&
                   Regex.IsMatch(Image, Utility.UrlPattern);
        }

        public override string ToString()
        {
            return string.Format("Title : {0} - Link : {1} - Image : {2}", Title, Link, Image);
        }
    }

    [Serializable]
    [DataContract]
    [KnownType(typeof(VodWithImage))]
    public class Vod
    {
        [DataMember]
        public string Provider { get; set; }

        [DataMember]
        public string Link { get; set; }
    }

    [DataContract]
    public class VodWithImage : Vod
    {
        public VodWithImage(Vod parent)
        {
            // Copies every public property of the parent's runtime type onto this object by name
            // and skips names this class lacks. Image stays null unless the parent is already a
            // VodWithImage. Values are assigned directly, so reference values are shared with the
            // parent.
            foreach (var property in parent.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name)?.SetValue(this, property.GetValue(parent, null), null);
            }
        }

        [DataMember]
        public string Image { get; set; }
    }
}
