/*
 * Full person record stored in MongoDB, with unknown BSON fields ignored on read, and exchanged by
 * data contract: identity, crafts, biography, awards, filmography and sets of photos, videos, DVDs
 * and VOD entries. The constructor creates every collection, and the helpers still test the
 * top-level collections for null before reading them. Counting helpers derive totals from those
 * collections, and GetPertinence weighs them with a search weight set from outside into a ranking
 * score. Other helpers format the name, a crafts summary and the age.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.Award;
using Common.SharedObject.Cinemas;
using Common.SharedObject.ESeries;
using Common.SharedObject.Filmographies;
using Evrifen.Service.Utilities;
using MongoDB.Bson.Serialization.Attributes;
using MoreLinq;

namespace Common.SharedObject.Persons
{
    [DataContract]
    [Serializable, BsonIgnoreExtraElements]
    public class Person : CommonEntity, IPertinence, ILevelItemSearchable, IScriptedMedia
    {
        public Person()
        {
            Crafts = new List<string>();
            Awards = new List<AwardForPerson>();
            Filmography = new List<FilmographyItem>();
            BestMovies = new List<FilmBase>();
            MoviePhotos = new HashSet<Photo>();
            PromotionalPhotos = new HashSet<Photo>();
            SeriesPhotos = new HashSet<Photo>();
            InterviewVideos = new HashSet<Video>();
            ReportsVideos = new HashSet<Video>();
            SeriesVideos = new HashSet<Video>();
            EmissionVideos = new HashSet<Video>();
            MoviesVideos = new HashSet<Video>();
            Dvds = new HashSet<Dvd>();
            Vods = new HashSet<Vod>();
        }

        [DataMember]
        public string FullName { get; set; }

        [DataMember]
        public string Photo { get; set; }

        [DataMember]
        public List<string> Crafts { get; set; }

        [DataMember]
        public string Nationality { get; set; }

        /// <summary>
        /// DateTime.MinValue marks an unknown birth date, for which GetAge returns 0.
        /// </summary>
        [DataMember]
        public DateTime Birth { get; set; }

        [DataMember]
        public string BirthChaine { get; set; }

        [DataMember]
        public string BirthLocation { get; set; }

        [DataMember]
        public List<AwardForPerson> Awards { get; set; }

        [DataMember]
        public string Biography { get; set; }

        [DataMember]
        public double Note { get; set; }

        [DataMember]
        public int NoteNumber { get; set; }

        [DataMember]
        public List<FilmographyItem> Filmography { get; set; }

        /// <summary>
        /// A stored total that PersonBaseFactory copies; GetFilmsCount does not read it and counts
        /// Filmography children instead, so the two can differ.
        /// </summary>
        [DataMember]
        public int FilmographyCount { get; set; }

        [DataMember]
        public List<FilmBase> BestMovies { get; set; }

        [DataMember]
        public HashSet<Photo> MoviePhotos { get; set; }

        [DataMember]
        public HashSet<Photo> PromotionalPhotos { get; set; }

        [DataMember]
        public HashSet<Photo> SeriesPhotos { get; set; }

        [DataMember]
        public HashSet<Video> InterviewVideos { get; set; }

        [DataMember]
        public HashSet<Video> EmissionVideos { get; set; }

        [DataMember]
        public HashSet<Video> MoviesVideos { get; set; }

        [DataMember]
        public HashSet<Video> ReportsVideos { get; set; }

        [DataMember]
        public HashSet<Video> SeriesVideos { get; set; }

        [DataMember]
        public HashSet<Dvd> Dvds { get; set; }

        [DataMember]
        public HashSet<Vod> Vods { get; set; }

        /// <summary>
        /// Nullable stored totals that PersonBaseFactory turns into zero when null; GetPhotosCount
        /// and GetVideosCount count the sets instead.
        /// </summary>
        [DataMember]
        public int? PhotosCount { get; set; }

        [DataMember]
        public int? VideosCount { get; set; }

        public override string GetName()
        {
            if (!FullName.IsNullOrEmpty())
            {
                return FullName.Replace("&amp;", "&");
            }
             
            return "[name not given]";
        }

        public override string GetImage()
        {
            if (Photo.IsNullOrEmpty())
                return string.Empty;

            return Photo;
        }


        /// <summary>
        /// Example with crafts A, B, C, D, count 3 and separator "and": Take(3) gives A, B, C,
        /// WithoutLast leaves A, B, and Math.Min(3, 4) is 3, so the result is "A, B and C". When
        /// count or the list size is 1 only the first craft is returned. A count of 0 or less
        /// reaches the default branch with an empty firstCrafts, where Aggregate throws
        /// InvalidOperationException.
        /// </summary>
        public string GetResumCrafts(int count, string separator)
        {
            if (Crafts == null || !Crafts.Any())
                return string.Empty;

            List<string> firstCrafts = Crafts.Take(count).WithoutLast().ToList();

            switch (Math.Min(count, Crafts.Count))
            {
                case 1:
                    return Crafts.First();
                default:
                    return firstCrafts.Aggregate((a, b) => a + ", " + b) + string.Format(" {0} ", separator) + Crafts.Take(count).Last();
            }
        }

        /// <summary>
        /// Uses local time, and a birth date later than now gives a negative age. AddYears maps a
        /// 29 February birth to 28 February in other years, so such a person gains a year on 28
        /// February.
        /// </summary>
        public int GetAge()
        {
            if (Birth == DateTime.MinValue)
                return 0;

            int age = DateTime.Now.Year - Birth.Year;

            // Birthday not reached yet this year
            if (DateTime.Now < Birth.AddYears(age))
                age--;

            return age;
        }

        /// <summary>
        /// Adds the full size of each of the five video sets, so a video held in two sets counts
        /// twice; GetVideos and HasVideos read the same five sets.
        /// </summary>
        public int GetVideosCount()
        {
            int count = 0;

            if (SeriesVideos != null && SeriesVideos.Any())
            {
                count += SeriesVideos.Count;
            }

            if (EmissionVideos != null && EmissionVideos.Any())
            {
                count += EmissionVideos.Count;
            }

            if (InterviewVideos != null && InterviewVideos.Any())
            {
                count += InterviewVideos.Count;
            }

            if (ReportsVideos != null && ReportsVideos.Any())
            {
                count += ReportsVideos.Count;
            }

            if (MoviesVideos != null && MoviesVideos.Any())
            {
                count += MoviesVideos.Count;
            }

            return count;
        }

        /// <summary>
        /// The main Photo counts as one on top of the three photo sets, so a person with only a
        /// main photo counts 1.
        /// </summary>
        public int GetPhotosCount()
        {
            int count = 0;

            if (!Photo.IsNullOrEmpty())
            {
                count += 1;
            }

            if (MoviePhotos != null && MoviePhotos.Any())
            {
                count += MoviePhotos.Count;
            }

            if (SeriesPhotos != null && SeriesPhotos.Any())
            {
                count += SeriesPhotos.Count;
            }

            if (PromotionalPhotos != null && PromotionalPhotos.Any())
            {
                count += PromotionalPhotos.Count;
            }

            return count;
        }

        /// <summary>
        /// Groups with 3 and 2 children give 5; a group whose Children is null throws
        /// NullReferenceException.
        /// </summary>
        public int GetFilmsCount()
        {
            if (Filmography == null || !Filmography.Any())
            {
                return 0;
            }

            return Filmography.Sum(filmographyItem => filmographyItem.Children.Count);
        }

        public int GetAwardCount()
        {
            int count = 0;

            if (Awards == null)
                return count;

            count += Awards.Count;

            return count;
        }

        /// <summary>
        /// Children from all groups are flattened, those without a film dropped and the rest
        /// ordered newest year first; the sort is stable, so films of the same year keep
        /// filmography order, and a film listed twice gives its link twice.
        /// </summary>
        public List<string> GetMovieLinks()
        {
            if (Filmography == null || !Filmography.Any())
                return new List<string>();

            return
                Filmography.SelectMany(a => a.Children)
                    .Where(a => a.Film != null)
                    .OrderByDescending(a => a.Year)
                    .Select(a => a.Film.Link)
                    .ToList();
        }

        /// <summary>
        /// Same weights as PersonBase.GetPertinence, but counted from the collections, with 1000
        /// per unit of search weight instead of 2000. Example: 2 videos, 3 photos including the
        /// main one, 4 films and weight 1 give 60 + 120 + 40 + 100 + 1000 = 1320, so the main photo
        /// scores both as one photo and as the flat 100.
        /// </summary>
        public int GetPertinence()
        {
            return (GetVideosCount() * 30) + (GetPhotosCount()*40) + (GetFilmsCount() * 10) +
                   (Photo.IsNullOrEmpty() ? 0 : 100) + _searchPertinence * 1000;
        }

        private int _searchPertinence = 0;

        public void SetsearchPertinence(int value)
        {
            _searchPertinence = value;
        }

        /// <summary>
        /// Concatenates movies, series, emissions, interviews and reports in that order without
        /// removing duplicates, so the length equals GetVideosCount.
        /// </summary>
        public List<Video> GetVideos()
        {
            var videos = new List<Video>();

            if (MoviesVideos != null && MoviesVideos.Any())
            {
                videos.AddRange(MoviesVideos);
            }

            if (SeriesVideos != null && SeriesVideos.Any())
            {
                videos.AddRange(SeriesVideos);
            }

            if (EmissionVideos != null && EmissionVideos.Any())
            {
                videos.AddRange(EmissionVideos);
            }

            if (InterviewVideos != null && InterviewVideos.Any())
            {
                videos.AddRange(InterviewVideos);
            }

            if (ReportsVideos != null && ReportsVideos.Any())
            {
                videos.AddRange(ReportsVideos);
            }

            return videos;
        }

        public bool HasVideos()
        {
            return (EmissionVideos != null && EmissionVideos.Any()) || (InterviewVideos != null && InterviewVideos.Any()) || (ReportsVideos != null && ReportsVideos.Any()) || (MoviesVideos != null && MoviesVideos.Any()) || (SeriesVideos != null && SeriesVideos.Any());
        }

        public bool HasFilmography()
        {
            return Filmography != null && Filmography.Any();
        }

        public bool HasAwards()
        {
            return Awards != null && Awards.Any();
        }

        /// <summary>
        /// Looks at movie and promotional photos only; series photos and the main Photo are not
        /// considered.
        /// </summary>
        public bool HasPhotos()
        {
            return (MoviePhotos != null && MoviePhotos.Any()) || (PromotionalPhotos != null && PromotionalPhotos.Any());
        }

        /// <summary>
        /// OfType&lt;IPertinence&gt; drops any award or null entry that does not implement it, then
        /// the rest are ordered highest pertinence first. DistinctBy keeps the first award for each
        /// ToString text, so awards that print alike collapse to the best-scored one.
        /// </summary>
        public List<AwardForPerson> GetAwards()
        {
            if (!HasAwards())
                return new List<AwardForPerson>();

            return Awards.OfType<IPertinence>().OrderByDescending(a => a.GetPertinence()).OfType<AwardForPerson>().DistinctBy(a => a.ToString()).ToList();
        }
    }
}
