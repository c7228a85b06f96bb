/*
 * Orders a sequence of Cinema items by release date, seance number or both, ascending or
 * descending, as the MoviesSorterType asks.
 */
using Common.SharedObject.Cinemas;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Providers.Movies
{
    public class MoviesSorterBuilder : IMoviesSorterBuilder
    {
        public IEnumerable<Cinema> GetList(IEnumerable<Cinema> input, MoviesSorterType type)
        {
            switch (type)
            {
                case MoviesSorterType.None:
                    // None hands back the input itself, unsorted.
                    return input;
                case MoviesSorterType.OrderByRelease:
                    // The sorts are deferred and run again on each enumeration of the result.
                    return input.OrderBy(a => a.ReleaseDate);
                case MoviesSorterType.OrderBySeanceNumber:
                    return input.OrderBy(a => a.SeanceNumber);
                case MoviesSorterType.OrderByReleaseAndSeanceNumber:
                    // Ties on ReleaseDate fall back to SeanceNumber: two films released the same
                    // day come out with the smaller seance number first.
                    return input.OrderBy(a => a.ReleaseDate).ThenBy(a => a.SeanceNumber);
                case MoviesSorterType.OrderByDescendingSeanceNumber:
                    return input.OrderByDescending(a => a.SeanceNumber);
                case MoviesSorterType.OrderByDescendingReleaseAndSeance:
                    return input.OrderByDescending(a => a.ReleaseDate).ThenByDescending(a => a.SeanceNumber);
                default:
                    // Any value outside the six handled cases throws.
                    throw new NotImplementedException();
            }
        }
    }
}
