/*
 * Contract returning a Cinema sequence ordered according to a MoviesSorterType value.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Providers.Movies
{
	public interface IMoviesSorterBuilder
	{
		IEnumerable<Cinema> GetList(IEnumerable<Cinema> input, MoviesSorterType type);
	}
}
