/*
 * Suggestion holder with settable Id and Items, plus a ToCompute check and a LockCompile call.
 */
using System.Collections.Generic;

namespace Common.SharedObject
{
	public interface IMoviesToSuggest
    {
        string Id { get; set; }
        bool ToCompute();
        void LockCompile();
        List<MoviesToSuggestItem> Items { get; set; }
    }
}
