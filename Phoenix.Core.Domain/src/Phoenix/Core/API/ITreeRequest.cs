/*
 * Chainable builder for tree requests, covering root node, filter, a sort order from the carousels
 * namespace, and a show-all flag.
 */
using Phoenix.Core.Carousels;

namespace Phoenix.Core.API;

public interface ITreeRequest : IDataRequest
{
	ITreeRequest WithRootNode(string rootNode);

	ITreeRequest WithFilter(string filterId);

	ITreeRequest SortedBy(CategorySortOrder order);

	ITreeRequest WithShowAll(bool showall);
}
