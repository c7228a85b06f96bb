/*
 * Contract exposing an integer value via GetPertinence.
 */
namespace Common.SharedObject.Cinemas
{
	public interface IPertinence
	{
		int GetPertinence();
	}
}
