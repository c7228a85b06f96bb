/*
 * Picks at most five sample movies from a collection. Only movies with a photo are kept, the best
 * spectator note comes first and a newer release date breaks ties, and each is converted by the
 * movie reducer resolved from the Unity container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Containers;
using Common.Core.Activities.Reducers;
using Common.SharedObject.Cinemas;
using Evrifen.Service.Utilities;
using Unity;

namespace Common.Core.Users.Tags
{
    public class TagSamplesFormator : ITagSamplesFormator
    {
        private readonly IMovieDataReducer _movieReducer;

        public TagSamplesFormator()
        {
            _movieReducer = UnityContainerCommon.GetContainer().Resolve<IMovieDataReducer>();
        }

        public List<Cinema> GetList(ICollection<Cinema> input)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            // Sorting sees every movie with a photo, but because Take follows Select lazily, the
            // reducer runs for at most the five kept. For example, two movies both noted 8 come
            // out with the later release first.
            return input
                .Where(a => !a.Photo.IsNullOrEmpty())
                .OrderByDescending(a => a.SpectatorNote)
                .ThenByDescending(a => a.ReleaseDate)
                .Select(a => _movieReducer.GetMovie(a))
                .Take(5)
                .ToList();
        }
    }
}
