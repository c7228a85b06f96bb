/*
 * Builds a PersonBase from a Common.SharedObject.Persons.Person instance.
 */
namespace Common.SharedObject.PersonBases
{
    public interface IPersonBaseFactory
    {
        PersonBase Create(Common.SharedObject.Persons.Person person);
    }
}
