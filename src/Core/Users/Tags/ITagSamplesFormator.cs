/*
 * Contract turning a collection of Cinema into a list of Cinema.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Core.Users.Tags
{
	public interface ITagSamplesFormator
	{
		List<Cinema> GetList(ICollection<Cinema> input);
	}
}
