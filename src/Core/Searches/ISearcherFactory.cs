/*
 * Factory contract creating an ISearcher for a given query string.
 */
namespace Common.Core.Searches
{
	public interface ISearcherFactory
	{
		ISearcher CreateSearcher(string query);
	}
}
