/*
 * Describes a search screen's bindable state: entry flag, SearchState and SearchPage, query text,
 * placeholder and selectable terms, plus MvvmCross commands to toggle entry, run a search for a
 * chosen term and finish exiting.
 */
using MvvmCross.Commands;

namespace Phoenix.Core.Client;

public interface ISearchViewModel : IPhxViewModel
{
    bool IsEnteringSearch { get; set; }

    SearchState SearchState { get; set; }

    SearchPage SearchPage { get; set; }

    string SearchText { get; set; }

    IFormattedText SearchPlaceholderText { get; set; }

    IList<Selection<ISearchTerm>> SearchTerms { get; set; }

    MvxCommand<bool> EnteringSearch { get; }

    MvxCommand<Selection<ISearchTerm>> PerformSearchCommand { get; }

    MvxCommand FinaliseSearchExitCommand { get; }
}
