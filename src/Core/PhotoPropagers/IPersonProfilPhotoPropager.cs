/*
 * Contract whose single method Propage acts on one Person and returns nothing.
 */
using Common.SharedObject.Persons;

namespace Common.Core.PhotoPropagers
{
	public interface IPersonProfilPhotoPropager
	{
		void Propage(Person person);
	}
}
