/*
 * Contract listing the PersonBase entries of a Cinema for one CastingProviderType role.
 */
using System.Collections.Generic;
using Common.SharedObject.Cinemas;
using Common.SharedObject.PersonBases;

namespace Common.Core.PhotoPropagers
{
	public interface ICastingProvider
	{
		IEnumerable<PersonBase> GetList(CastingProviderType type, Cinema movie);
	}
}
