/*
 * Common person summary for credits; the KnownType list lets data-contract serialization carry
 * Creator, Writer, Producer, Director and Actor objects where a PersonBase is declared. It
 * supplies display name, link and image, equality by full name, and a pertinence score from media
 * counts, photo presence and a search weight set from outside. The three counts are not data
 * members, so only code that builds the object, such as PersonBaseFactory, fills them.
 */
using System;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;

namespace Common.SharedObject.PersonBases
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(Creator))]
    [KnownType(typeof(Writer))]
    [KnownType(typeof(Producer))]
    [KnownType(typeof(Director))]
    [KnownType(typeof(Actor))]
    public class PersonBase : Data, IEquatable<PersonBase>, ILinkable, IPertinence, ILevelItemSearchable
    {
        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Photo { get; set; }

        [DataMember]
        public string Link { get; set; }

        public int FilmsCount { get; set; }

        public int PhotosCount { get; set; }


        public int VideosCount { get; set; }


        public override string GetName()
        {
            return FullName.IsNullOrEmpty() ? "[name not given]" : FullName.Replace("&amp;", "&");
        }

        public override string GetLink()
        {
            if (Link.IsNullOrEmpty())
                return string.Empty;

            return Link;
        }

        public override string GetImage()
        {
            return Photo;
        }

        /// <summary>
        /// Compares FullName with the static string.Equals, which is ordinal and case-sensitive, so
        /// two null names match and different people sharing a name are equal.
        /// </summary>
        public bool Equals(PersonBase other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(FullName, other.FullName);
        }

        /// <summary>
        /// Example: 2 photos, 1 video, 5 films, a photo set and search weight 1 give 80 + 30 + 50 +
        /// 100 + 2000 = 2260. Negative counts add nothing because of the &gt; 0 checks, but the
        /// search weight is added whatever its sign.
        /// </summary>
        public virtual int GetPertinence()
        {
            int pertinence = 0;

            if (PhotosCount > 0)
                pertinence += PhotosCount * 40;

            if (VideosCount > 0)
                pertinence += VideosCount * 30;

            if (FilmsCount > 0)
                pertinence += FilmsCount * 10;

            if (!Photo.IsNullOrEmpty())
                pertinence += 100;

            pertinence += _searchPertinence * 2000;

            return pertinence;
        }

        private int _searchPertinence;

        public void SetsearchPertinence(int value)
        {
            _searchPertinence = value;
        }

        public override string ToString()
        {
            return GetName() + " - " + Photo + string.Format(" - pertinence : {0}", GetPertinence());
        }
    }


    /// <summary>
    /// Always yields a plain PersonBase, never a subclass; FilmsCount takes the stored
    /// FilmographyCount and null photo or video counts become zero. A null person throws
    /// NullReferenceException on the first member access.
    /// </summary>
    public class PersonBaseFactory : IPersonBaseFactory
    {
        public PersonBase Create(Person person)
        {
            return new PersonBase
            {
                Id = person.Id,
                Photo = person.Photo,
                Link = person.Link,
                FullName = person.FullName,
                FilmsCount = person.FilmographyCount,
                PhotosCount = person.PhotosCount ?? 0,
                VideosCount = person.VideosCount ?? 0
            };
        }
    }
}
