/*
 * Navigation service contract. Navigable view models, flows and decks are registered under string
 * keys. Navigation goes forward by a string path or an INavigationRequest, goes back, or closes a
 * view model or a deck. The service also reports the current top, deck and main view models, the
 * main deck, the current path and a lock state.
 */
using System;
using System.Threading.Tasks;

namespace Phoenix.Core
{
	public interface INavigationService
	{
		void SetBaseNavigationStack (string rootPath, Type mainViewModel);

		void AddNavigableViewModel (string key, NavigableViewModel nvm);

		void AddNavigableFlow (string key, NavigableFlow flow);

		void AddNavigableDeck (string key, NavigableDeck nd);

		Task NavigateBackAsync ();

		void NavigateTo (string path);

		Task<IPhxViewModel> NavigateToAsync (INavigationRequest request);

		Task NavigateCloseAsync (IPhxViewModel vm, bool leaveEmptyDeck = false);

		Task NavigateDeckCloseAsync (string deckType = null, bool animated = true);

		Task<IPhxViewModel> NavigateToAsync (string path);

		IPhxViewModel CurrentTopViewModel { get; }

		IPhxViewModel CurrentDeckViewModel { get; }

		void Lock ();

		void Unlock ();

        bool Locked { get; }

		IPhxViewModel MainViewModel { get; }

        NavigationDeckItem MainDeck { get; }

		string CurrentNavigationPath { get; }
	}
}
