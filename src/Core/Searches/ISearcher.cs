/*
 * Search returns the searcher itself, so callers can chain Search() and then GetResults().
 */
using System.Collections.Generic;
using Common.SharedObject;

namespace Common.Core.Searches
{
    public interface ISearcher
    {
        ISearcher Search();
        List<Data> GetResults();
    }
}
