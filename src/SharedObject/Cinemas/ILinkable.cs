/*
 * Contract for objects that return a link string through GetLink.
 */
namespace Common.SharedObject.Cinemas
{
	public interface ILinkable
	{
		string GetLink();
	}
}
