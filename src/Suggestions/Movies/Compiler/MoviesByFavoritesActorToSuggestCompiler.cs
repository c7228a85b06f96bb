/*
 * Compiler step that keeps, from the request's input movies, those tied to the user's favorite
 * actors, and returns itself so calls can be chained.
 */
using Common.SharedObject.Conversations;
using System.Linq;

namespace Common.Suggestions.Movies.Compiler
{
    public class MoviesByFavoritesActorToSuggestCompiler : MoviesToSuggestCompiler
    {
        public MoviesByFavoritesActorToSuggestCompiler(MoviesToSuggestRequest args) : base(args) { }

        public override MoviesToSuggestCompiler Compute()
        {
            var actorWithMovieLikes = Request.User.GetFavoritesActors().ToList();

            // With no favorite actors, OutPutMovies is left null and HasOutPutMovies reports
            // false.
            if (actorWithMovieLikes.Any())

                OutPutMovies = Request.InputMovies.GetFavoritesMoviesByActors(actorWithMovieLikes);

            return base.Compute();
        }
    }
}
