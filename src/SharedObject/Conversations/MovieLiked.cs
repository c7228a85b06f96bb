/*
 * A film the user rated or listed, with liked roles, local critics and a history of past status
 * patterns. Its link and id come from the attached film, and Pattern holds the current status
 * name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.SharedObject.Cinemas;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class MovieLiked : ElementBaseLiked, IMovieLinkable
	{
		public MovieLiked()
		{
			Roles = new List<RoleLiked>();
			StatusHistoricalItems = new List<MovieLikedStatusHistoricalItem>();
			LocalCritics = new MovieLikedEvaluatePack();
			// One timestamp is taken so the update and creation dates start equal.
			DateTime now = DateTime.Now;
			UpdatedDate = now;
			CreateDate = now;
		}

		[DataMember]
		public List<MovieLikedStatusHistoricalItem> StatusHistoricalItems { get; set; }

		[DataMember]
		public FilmBase Movie { get; set; }

		public string GetId()
		{
			return Movie.Id;
		}

		[DataMember]
		public List<RoleLiked> Roles { get; set; }

		[DataMember]
		public MovieLikedEvaluatePack LocalCritics { get; set; }

		[DataMember]
		public DateTime CreateDate { get; set; }

		public bool IsNoted()
		{
			return LocalCritics != null && LocalCritics.IsNoted();
		}

		IFilmBase IMovieLinkable.Movie => Movie;

		public string GetLink()
		{
            return Movie.Link;
		}

		public List<RoleLiked> GetRoles()
		{
			return Roles;
		}

		public void Archive()
		{
			// Archiving only replaces the current pattern; no history item is appended.
			Pattern = ElementLikedMovieType.Archived.ToString();
		}

		public bool HasLocalNote()
		{
			// The tolerance treats a global note of zero as no note, so any nonzero mean counts.
			return LocalCritics != null && Math.Abs(LocalCritics.GetGlobalNote()) > 0.0000000001;
		}

		public string GetYourNotePresentation()
		{
			if (HasLocalNote())
			{
				// The note is cast to int for display, so a mean of 4.0 shows as Votre note : 4/5.
				return $"Votre note : {(int) LocalCritics.GetGlobalNote()}/5";
			}
			return string.Empty;
		}
	}
}
