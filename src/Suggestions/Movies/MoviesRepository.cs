/*
 * Holds candidate movies as an editable list and offers lookups and filters keyed on link,
 * categories, tags and liked actors. Each filter returns a new repository built from a copy of the
 * matches, so the original list is unchanged. The tag count and ReplaceMovie act on the current
 * list directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.SharedObject.Cinemas;
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
	public class MovieFromMonumentalActorFactory
	{
	    private IUserSuggestable _user;
	    public MovieFromMonumentalActorFactory(IUserSuggestable user)
		{
			_user = user;
		}

		public void Build()
		{
		}
	}
    public class MoviesRepository:IMoviesRepository
    {
        public List<IMovieSuggestable> Items { get; set; }
        public MoviesRepository()
        {
            Items=new List<IMovieSuggestable>();
        }
        /// <summary>
        /// The sequence is copied into a new list, so deferred Where results are evaluated once
        /// here and later edits do not flow back.
        /// </summary>
        public MoviesRepository(IEnumerable<IMovieSuggestable> movies)
        {
            Items =new List<IMovieSuggestable>(movies);
        }
        public bool HasMovie(string link)
        {
            return Items.Any(a => a.Link == link);
        }
        public IMovieSuggestable GetMovie(string url)
        {
            // SingleOrDefault throws InvalidOperationException when two movies share the link.
            // HasMovie above tolerates that case.
            return Items.SingleOrDefault(a => a.Link == url);
        }
        /// <summary>
        /// The predicate sees only the movie's link, not the movie.
        /// </summary>
        public IMoviesRepository GetMovies(Func<string,bool> predicat)
        {
            var movies = Items.Where(a => predicat(a.Link));
            return new MoviesRepository(movies);
        }

        public IMoviesRepository GetMoviesWithThisCategories(Func<List<string>, bool> predicat)
        {
            var movies = Items.Where(a => predicat(a.GetCategories()));
            return new MoviesRepository(movies);
        }
        public IMoviesRepository GetMoviesWithThisTags(Func<List<string>, bool> predicat)
        {
            var movies = Items.Where(a => predicat(a.GetTags()));
            return new MoviesRepository(movies);
        }
        /// <summary>
        /// Counts occurrences per tag across movies; for example, tags a and b on one movie and a
        /// on another give a = 2 and b = 1. A tag repeated within one movie counts each time.
        /// </summary>
        public Dictionary<string, int> GetTagsGroupedByMovies()
        {
            var tagCounts=new Dictionary<string, int>();

            Items.ForEach(movie => movie.GetTags().ForEach(tag =>
            {
                if(!tagCounts.ContainsKey(tag))
                    tagCounts.Add(tag,1);
                else
                    tagCounts[tag]++;
            }));
            
            return tagCounts;
        }
        public IMoviesRepository GetFavoritesMoviesByActors(IEnumerable<IActorLiked> actors)
        {
            // A movie qualifies when HasMinSpectatorNote accepts 3 and at least one liked actor's
            // link is among its actors. An empty actor list yields an empty repository.
            var movies = Items.Where(movie => movie.HasMinSpectatorNote(3) &&  actors.Any(actor => movie.HasActor(actor.Actor.Link))).ToList();
            return new MoviesRepository(movies);
        }

        public void ReplaceMovie(int index, IMovieSuggestable movieSuggestable)
        {
            // The index must be within Items, otherwise List throws ArgumentOutOfRangeException.
            Items[index] = movieSuggestable;
        }
    }
}
