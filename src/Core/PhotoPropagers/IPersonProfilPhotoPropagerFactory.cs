/*
 * Factory contract building an IPersonProfilPhotoPropager from a list of user strings and a list
 * of Cinema.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;

namespace Common.Core.PhotoPropagers
{
	public interface IPersonProfilPhotoPropagerFactory
	{
		IPersonProfilPhotoPropager GetPersonProfilPhotoPropager(List<string> users, List<Cinema> movies);
	}
}
