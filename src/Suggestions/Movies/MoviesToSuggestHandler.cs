/*
 * Produces the final suggestion list for a user, loading the stored suggestion record once in the
 * constructor. Build runs the tag compiler and splices in the favorite-actor compiler's output. It
 * then either stores that list as a new record or, when the stored record needs no recomputing,
 * rebuilds the list from the stored links. In both cases, movies already in the user's own list
 * are removed at the end.
 */
using Common.Datas;
using Common.SharedObject;
using Common.Suggestions.Movies.Compiler;
using System.Linq;

namespace Common.Suggestions.Movies
{
    public class MoviesToSuggestHandler : IMoviesToSuggestHandler
    {
        public IMoviesRepository OutPutMovies { get; private set; }

        readonly IMoviesToSuggest _moviesToSuggest;

        readonly MoviesToSuggestRequest _request;

        public MoviesToSuggestHandler(MoviesToSuggestRequest request)
        {
            this._request = request;
            _moviesToSuggest = MongoContext.Instance.MoviesToSuggest.GetMoviesToSuggest(_request.User.Id);
        }

        public void Build()
        {
            // The tag compiler's Compute runs before the favorite-actor compiler is created, so
            // the favorite-actor compiler sees the request input already reduced by the tag step.
            var masterCompiler = MoviesToSuggestCompilerFabric.Instance.Get(MoviesToSuggestCompilerType.ByTags, _request).Compute()
                .Inject(MoviesToSuggestCompilerFabric.Instance.Get(MoviesToSuggestCompilerType.ByFavoritesActors, _request).Compute());

            if (masterCompiler.HasOutPutMovies())

                OutPutMovies = masterCompiler.OutPutMovies;

            // A new record is built when none is stored or the stored one reports that it should
            // be recomputed.
            if (_moviesToSuggest == null || _moviesToSuggest.ToCompute())
            {
                if (OutPutMovies == null)

                    OutPutMovies = _request.InputMovies;

                if (OutPutMovies != null)

                    BuildMoviesToSuggest();
            }
            else

                ResetFromDatabase();

            RemoveMoviesAreadySeen();
        }

        void BuildMoviesToSuggest()
        {
            var builder = new MoviesToSuggestBuilder(OutPutMovies, _request.User, _moviesToSuggest);

            builder.Build();
            builder.Persist();
        }

        void RemoveMoviesAreadySeen()
        {
            OutPutMovies?.Items.RemoveAll(a => _request.User.GetMovies().Any(b => a.Link == b.GetLink()));
        }

        void ResetFromDatabase()
        {
            // When the compilers produced a list, the stored movies are appended to it rather than
            // replacing it.
            if (OutPutMovies == null)

                OutPutMovies = new MoviesRepository();

            // The order follows the stored record, and stored links no longer present in the input
            // are skipped.
            _moviesToSuggest.Items.ForEach(item =>
            {
                var movie = _request.InputMovies.Items.SingleOrDefault(a => a.Link == item.Link);

                if (movie == null) return;

                OutPutMovies.Items.Add(movie);
            });
        }
    }
}
