/*
 * Declares the four casting roles, Actor 0 to Director 3, and a propager taking a role, person and
 * movie.
 */
using Common.SharedObject.Cinemas;
using Common.SharedObject.Persons;

namespace Common.Core.PhotoPropagers
{
	public enum CastingProviderType
	{
		Actor = 0,
		Producer,
		Writer,
		Director
	}

	public interface ICastingPhotoPropager
	{
		void Propage(CastingProviderType type, Person person, Cinema movie);
	}
}
