/*
 * A film currently or recently in cinemas, with its showtimes, ranking helpers and the French
 * texts sent to users. Rating texts join the local vote with external site notes, and the AlloCiné
 * spectator note is used when no AlloCiné note exists. GetPertinence scores the film for search
 * from media counts, awards, projection window and a search weight set from outside.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using Common.SharedObject.Conversations;
using Common.SharedObject.Critics;
using Common.SharedObject.ExternalNotes;
using Common.SharedObject.PersonBases;
using Common.SharedObject.Persons;
using Evrifen.Service.Utilities;
using MongoDB.Bson.Serialization.Attributes;

namespace Common.SharedObject.Cinemas
{
	[System.Serializable]
	[BsonIgnoreExtraElements]
	[DataContract]
	public class Cinema : Film, IMovieSuggestable, IMovieLinkable, IDeliverElement, ILinkable, IPertinence, ILevelItemSearchable
	{
		/// <summary>
		/// Set only through SetsearchPertinence and weighted by 200 in GetPertinence. It is not
		/// serialized.
		/// </summary>
		private int _searchPertinence;

		public Cinema()
		{
			ProjectingDays = new List<ProjectingDay>();
		}

		[DataMember]
		public DateTime ReleaseDate { get; set; }

		[DataMember]
		public int SeanceNumber { get; set; }

		[DataMember]
		public List<ProjectingDay> ProjectingDays { get; set; }

		/// <summary>
		/// A new FilmBase holding only Link and Name is built on every read.
		/// </summary>
		public IFilmBase Movie => new FilmBase { Link = Link, Name = Name };

	    public override string GetImage()
	    {
	        return GetPromotionalPhoto();
	    }

        /// <summary>
        /// True once the release date is more than 7 days before the local now.
        /// </summary>
        public bool AreadyProjected()
        {
            return ReleaseDate < DateTime.Now.AddDays(-7);
        }

        /// <summary>
        /// True for releases within the last two months and for future releases.
        /// </summary>
        public bool AlwaysProjected()
        {
            return ReleaseDate > DateTime.Now.AddMonths(-2);
        }

        public bool IsActuallyProjected()
        {
            var date = Utility.GetDateTime(DateTime.Now, "Romance Standard Time");

            // A 40-day window, which is also true for future release dates.
            return ReleaseDate > date.AddDays(-40);
        }

        public bool HasMinSpectatorNote(int note)
        {
            // Inclusive: a note equal to the threshold passes.
            return SpectatorNote >= note;
        }

        public bool HasActor(string link)
        {
            return Actors.Any(a => a.Link == link);
        }

        public List<RoleLiked> GetRoles()
        {
            // One factory serves every actor, and the output keeps the order of Actors.
            var factory = new RoleLikedFactory();

            return Actors.Select(a =>
            {
                var roleLiked = factory.Create();

                roleLiked.Person = a;
                roleLiked.Role = a.Role;

                return roleLiked;
            }).ToList();
        }

        /// <summary>
        /// Uses Photo first, then the Image of the first entry in Photos, and otherwise an empty
        /// string.
        /// </summary>
        public string GetPromotionalPhoto()
        {
            if (!Photo.IsNullOrEmpty())
                return Photo;

            var photo = Photos.FirstOrDefault();

            if (photo != null)
                return photo.Image;

            return string.Empty;
        }

        public string GetGlobalNoteSentence()
        {
            // GetLocalNoteSentence already ends in a line break, so a blank line separates the
            // parts. When both parts are empty, the result is only "\n".
            return GetLocalNoteSentence() + "\n" + GetExternalNoteSentence();
        }

        public string GetLocalNoteSentence()
        {
            if(LocalCritics == null || !LocalCritics.HasGlobalNote())
                return string.Empty;

            // The {0:0.#} format keeps at most one decimal and follows the current culture. For
            // example, 4.0 shows as "4" and 3.46 as "3.5".
            return string.Format("Evrifen : {0:0.#}/5 ({1} votants) \n",
                LocalCritics.GetGlobalNote(),
                LocalCritics.GetNotersCount());
        }

        public string GetExternalNoteSentence()
        {
            if (ExternalNotes == null || !ExternalNotes.Any())
                return string.Empty;

            var sentence = "Notes :\n";

            // The site check ignores case and accepts partial matches. Without an AlloCiné note, a
            // positive SpectatorNote is printed as AlloCiné, with a comma as the decimal mark: 3.5
            // becomes "3,5/5".
            if (ExternalNotes == null || !ExternalNotes.Any(a => a.Site.ToLower().Contains(ExternalNoteProvider.Allocine.ToLower())))
            {
                if (SpectatorNote > 0)
                    sentence += $"ᚖ AlloCiné : {SpectatorNote.ToString(CultureInfo.InvariantCulture).Replace(".", ",")}/5\n";
            } 

            // Known sites appear in their fixed order, and any other site follows.
            ExternalNoteClassifier.GetExternalNotesClassified(ExternalNotes)
                .ForEach(note => sentence += $"ᚖ {note.Site} : {note.Note} {GetVoterNumberSentence(note)}\n");

            return sentence;
        }

        private static string GetVoterNumberSentence(ExternalNote note)
        {
            // A voter count within 1E-14 of zero counts as zero and adds no text.
            if (!(Math.Abs(note.VoterCount) < 1E-14))
                return $"({note.VoterCount} votants)";

            return string.Empty;
        }

        public string GetMoviePresentationSentence()
        {
            // Only the first director is named.
            var director = Directors.FirstOrDefault();
            var directorName = director != null ? director.FullName : string.Empty;

            var sentenceDirector = !string.IsNullOrEmpty(directorName) ? $"\n■  Film réalisé par {directorName}" : string.Empty;

            // Aggregate runs only on non-empty lists. It has no seed and would throw on an empty
            // sequence.
            var actorsName = Actors.Any() ? Actors.Select(a => a.FullName).Aggregate((a, b) => a + ", " + b) : string.Empty;
            var sentenceActor = !string.IsNullOrEmpty(actorsName) ? $"\n■  Avec {actorsName}" : string.Empty;

            var categoryName = Categories.Any() ? Categories.Select(a => a.Name).Aggregate((a, b) => a + ", " + b) : string.Empty;
            var sentenceType = !string.IsNullOrEmpty(categoryName) ? $"\n■ Genre : {categoryName} " : string.Empty;

            // Missing parts leave their separating spaces. For example, genre "Drame" with no
            // director gives the genre text followed by two spaces.
            return $"{sentenceType} {sentenceDirector} {sentenceActor}";
        }

        public string GetMovieDefaultPresentation()
        {
            // Any external note yields at least "Notes :\n", so the presentation text is used only
            // when there is no external note.
            if (GetExternalNoteSentence().IsNullOrEmpty())
                return GetMoviePresentationSentence();

            return GetExternalNoteSentence();
        }

        public bool HasExternalNotes()
        {
            return ExternalNotes != null && ExternalNotes.Any();
        }

        public bool HasPhotos()
        {
            // && binds tighter than ||, so this is true for a non-empty Photos list or for a set
            // Photo.
            return Photos != null && Photos.Any() || !Photo.IsNullOrEmpty();
        }

        public int GetPhotosCount()
        {
            int count = 0;

            if (Photos != null && Photos.Any())
                count += Photos.Count;

            // Photo is counted on top of Photos, even when it repeats one of them.
            if (!Photo.IsNullOrEmpty())
                count++;

            return count;
        }

        public bool HasVideos()
        {
            return Videos != null && Videos.Any();
        }

        public int GetVideosCount()
        {
            int count = 0;

            if (HasVideos())
                count += Videos.Count;

            return count;
        }

        public int GetAwardCount()
        {
            int count = 0;

            if (Awards == null)
                return count;

            count += Awards.Count;

            return count;
        }

        public override string ToString()
        {
            return $"{GetName()}";
        }

        public int GetPertinence()
        {
            // Example: 2 videos, 3 Photos plus Photo, 1 award, in projection, search weight 1 give
            // 10+20+4+100+400+200 = 734. Photo therefore counts twice, once in the count and once
            // in the 100 bonus.
            return GetVideosCount() * 5 +
                             GetPhotosCount() * 5 +
                             GetAwardCount() * 4 +
                             (Photo.IsNullOrEmpty() ? 0 : 100) +
                             (IsActuallyProjected() ? 400 : 0) +
                             _searchPertinence * 200;
        }

        public void SetsearchPertinence(int value)
        {
            _searchPertinence = value;
        }


        public bool IsComplete()
        {
            return !Name.IsNullOrEmpty() && !Link.IsNullOrEmpty();
        }
    }
}
