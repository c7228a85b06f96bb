/*
 * A user's liked films, with queries for links, favourites and films to watch, and a counter that
 * limits how often the favourite-films question is asked. Parent points back to the owning user
 * and is left out of serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MoreLinq;

namespace Common.SharedObject.Conversations
{
	[Serializable]
	[DataContract]
	public class MovieLikedEntities : ElementsSystemLikedBase, IRelaunchableElement
	{
		public MovieLikedEntities()
		{
			Elements = new List<MovieLiked>();
		}

		public MovieLikedEntities(UserConversations parent) : this()
		{
			Parent = parent;
		}

		[IgnoreDataMember]
		public UserConversations Parent { get; set; }

		[DataMember]
		public List<MovieLiked> Elements { get; set; }

		public List<string> GetLinks(int degree = -1)
		{
			// A degree of -1 disables filtering; otherwise only films with at least that degree
			// are kept.
			List<MovieLiked> elementsFiltered = Elements.Where(a => degree == -1 || a.Degree >= degree).ToList();

			var links = new List<string>();

			if (elementsFiltered.Any())
			{
				links = elementsFiltered.Select(a => a.Movie.Link).ToList();
			}
			return links;
		}

		public bool HasLastElements(int count, ElementLikedMovieType type)
		{
			// True only when the list is non-empty and the last count films all carry the given
			// pattern; TakeLast yields the whole list when count exceeds its size.
			return Elements.Any() && Elements.TakeLast(count).All(a => a.Pattern == type.ToString());
		}

		[DataMember]
		public int FavoritesMoviesQuestionCount { get; set; }

		public void IncreaseFavoritesMoviesQuestionCount()
		{
			FavoritesMoviesQuestionCount++;
		}

		public bool FavoritesMoviesQuestionIsClosed()
		{
			// The question closes once the counter reaches 4, after the fourth increment.
			return FavoritesMoviesQuestionCount > 3;
		}

		public bool FavoritesMoviesQuestionAreadyAsked()
		{
			return FavoritesMoviesQuestionCount > 0;
		}

		public List<MovieLiked> GetFavoritesMovies()
		{
			// A film counts as favourite if its current or any past status is
			// AlreadySeenAndMyFavorite, and the most recently updated come first.
			return
				Elements.Where(
					a =>
						a.Pattern == ElementLikedMovieType.AlreadySeenAndMyFavorite.ToString() ||
						a.StatusHistoricalItems.Any(b => b.Pattern == ElementLikedMovieType.AlreadySeenAndMyFavorite.ToString()))
					.OrderByDescending(a => a.UpdatedDate)
					.ToList();
		}

		public IEnumerable<MovieLiked> GetMoviesToWatch()
		{
			return Elements.Where(a => a.Pattern == ElementLikedMovieType.MustToSee.ToString()).ToList();
		}

		public void RemoveElement(MovieLiked element)
		{
			// Matching is by film link, so every entry for the same film is removed, duplicates
			// included.
			Elements.RemoveAll(a => a.GetLink() == element.GetLink());
		}

		public bool ToRePushAsk()
		{
			// Re-asks only while the counter is between 1 and 3.
			return FavoritesMoviesQuestionAreadyAsked() && !FavoritesMoviesQuestionIsClosed();
		}
	}
}
