/*
 * Selector enum of three searcher kinds: Global 0, Movie 1, Person 2.
 */
namespace Common.Core.Searches
{
	public enum SearcherType
	{
		Global = 0,
		Movie,
        Person
	}
}
