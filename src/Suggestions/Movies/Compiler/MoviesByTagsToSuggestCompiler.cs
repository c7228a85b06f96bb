/*
 * Two compilers share one request here: the tag compiler orders the input movies along a route of
 * tag degrees, with the degree-matched picks first and the rest of the input after them. It can
 * then splice another compiler's output into its list. The abstract base holds the request and the
 * output, and returns itself from Compute and Inject so calls chain. Compute must run before
 * Inject, since Inject reads OutPutMovies.
 */
using Common.SharedObject;
using System.Linq;

namespace Common.Suggestions.Movies.Compiler
{
    public class MoviesByTagsToSuggestCompiler : MoviesToSuggestCompiler
    {
        public MoviesByTagsToSuggestCompiler(MoviesToSuggestRequest args) : base(args) { }

        public override MoviesToSuggestCompiler Compute()
        {
            var tagsToDiscreditBuilder = new TagsToDiscreditBuilder(Request);

            tagsToDiscreditBuilder.Build();

            // The route is sized by the number of input movies, so an empty input yields no route.
            var routeCycle = new RouteCycleFactory(Request.User, Request.InputMovies.Items.Count());

            routeCycle.Build();

            if (routeCycle.HasRoute())
            {
                foreach (var element in routeCycle.RouteCycle.GetElements())
                {
                    var compiler = new MoviesSuggestorByDegreeBuilder(Request.InputMovies, Request.User, tagsToDiscreditBuilder.Tags, element.TagDegree, element.MoviesCount);

                    compiler.Compute();

                    if (OutPutMovies == null)

                        OutPutMovies = compiler.OutPutMovies;
                    else

                        OutPutMovies.Items.AddRange(compiler.OutPutMovies.Items);
                }

                // Picked movies are removed from the shared request input by Link, so the AddRange
                // below appends only unpicked ones. Any other compiler given the same request
                // afterwards sees this reduced input.
                Request.InputMovies.Items.RemoveAll(a => OutPutMovies.Items.Any(b => a.Link == b.Link));
            }

            if (OutPutMovies == null)

                OutPutMovies = new MoviesRepository();

            OutPutMovies?.Items.AddRange(Request.InputMovies.Items);

            return base.Compute();
        }

        public override MoviesToSuggestCompiler Inject(MoviesToSuggestCompiler injectable)
        {
            if (!injectable.HasOutPutMovies()) return this;

            var iterator = OutPutMovies.Items.Select((m, i) => new { movie = m, index = i }).ToList();

            int skip = 0;

            iterator.ForEach(item =>
            {
                // Only indexes 5, 10, 15 and so on are replaced, each by the next injected movie,
                // until the injected movies run out: with 12 own movies and 1 injected, only index
                // 5 changes. Iterating a snapshot list keeps the replacements from disturbing the
                // walk.
                if (item.index <= 0 || item.index % 5 != 0 || skip >= injectable.OutPutMovies.Items.Count) return;

                OutPutMovies.ReplaceMovie(item.index, injectable.OutPutMovies.Items.ElementAt(skip));                

                skip++;
            });

            return base.Inject(injectable);
        }
    }

    public abstract class MoviesToSuggestCompiler
    {
        public MoviesToSuggestRequest Request;

        public IMoviesRepository OutPutMovies { get; protected set; }

        protected MoviesToSuggestCompiler(MoviesToSuggestRequest args) => Request = args;

        public virtual MoviesToSuggestCompiler Compute() => this;

        public virtual MoviesToSuggestCompiler Inject(MoviesToSuggestCompiler injectable) => this;

        public virtual bool HasOutPutMovies() => this.OutPutMovies != null && this.OutPutMovies.Items.Any();
    }
}
