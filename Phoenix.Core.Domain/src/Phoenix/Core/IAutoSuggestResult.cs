/*
 * Pairs the searched text with the list of suggested search terms for it.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IAutoSuggestResult
    {
		string SearchText { get; set; }
		IList<ISearchTerm> AutoSuggestTerms { get; set; }
		
    }
}
