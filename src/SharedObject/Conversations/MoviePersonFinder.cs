/*
 * Finds an actor of one film by link, loading the film through the movies provider on first use
 * when only its link was given.
 */
using System.Linq;
using Common.Containers;
using Common.Providers.Movies;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;
using Unity;

namespace Common.SharedObject.Conversations
{
	public class MoviePersonFinder : IMoviePersonFinder
	{
		private readonly string _movieLink;
		private readonly IMoviesProvider _moviesProvider;
		/// <summary>
		/// Filled either by the constructor or by the first FindActor call, then reused for later
		/// lookups.
		/// </summary>
		private Cinema _cinema;

		private MoviePersonFinder()
		{
			_moviesProvider = UnityContainerCommon.GetContainer().Resolve<IMoviesProvider>();
		}

		public MoviePersonFinder(string movieLink) : this()
		{
			_movieLink = movieLink;
		}

		/// <summary>
		/// The provider is not resolved here; the given film is used directly.
		/// </summary>
		public MoviePersonFinder(Cinema movie)
		{
			_cinema = movie;
		}

		public Actor FindActor(string link)
		{
			if (_cinema == null)
			{
				_cinema = _moviesProvider.GetMovieByUrl(_movieLink);
			}
			// A film without an actor list yields null instead of throwing.
			return _cinema.Actors?.FirstOrDefault(a => a.GetLink() == link);
		}
	}
}
