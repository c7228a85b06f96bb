/*
 * Parameterless contract returning a list of Cinema; any selection is up to the implementation.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
    public interface IMoviesScheduledProvider
    {
		List<Cinema> GetMovies();
	}
}
