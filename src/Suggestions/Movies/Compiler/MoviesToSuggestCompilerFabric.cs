/*
 * Registry mapping each compiler type to a factory lambda, exposed as one shared instance; Get
 * builds a new compiler for the given request on every call.
 */
using System;
using System.Collections.Generic;

namespace Common.Suggestions.Movies.Compiler
{
    public class MoviesToSuggestCompilerFabric : Dictionary<MoviesToSuggestCompilerType, Func<MoviesToSuggestRequest, MoviesToSuggestCompiler>>
    {
        public static MoviesToSuggestCompilerFabric Instance { get; } = new MoviesToSuggestCompilerFabric();

        MoviesToSuggestCompilerFabric()
        {
            this.Add(MoviesToSuggestCompilerType.ByTags, new Func<MoviesToSuggestRequest, MoviesToSuggestCompiler>(request => new MoviesByTagsToSuggestCompiler(request)));

            this.Add(MoviesToSuggestCompilerType.ByFavoritesActors, new Func<MoviesToSuggestRequest, MoviesToSuggestCompiler>(request => new MoviesByFavoritesActorToSuggestCompiler(request)));
        }

        /// <summary>
        /// A type with no registered factory makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public MoviesToSuggestCompiler Get(MoviesToSuggestCompilerType type, MoviesToSuggestRequest request) => this[type].Invoke(request);
    }
}
