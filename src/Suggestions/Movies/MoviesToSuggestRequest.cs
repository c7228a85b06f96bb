/*
 * Pairs the candidate movies with the member they are suggested for; both are set once at
 * construction and are read-only afterwards.
 */
using Common.SharedObject.Conversations;

namespace Common.Suggestions.Movies
{
    public class MoviesToSuggestRequest
    {
        public MoviesToSuggestRequest(IMoviesRepository movies, IUserSuggestable user)
        {
            InputMovies = movies;
            User = user;
        }

        public IMoviesRepository InputMovies { get;}

        public IUserSuggestable User { get; }
    }
    
}
