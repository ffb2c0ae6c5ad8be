/*
 * View model that exposes a search view model for its search UI.
 */
namespace Phoenix.Core.Client;

public interface ISearchableViewModel : IPhxViewModel
{
    ISearchViewModel SearchViewModel { get; }
}
