/*
 * Central navigation contract. The base stack takes a root path and a main view model. View
 * models, flows and decks are registered under string keys, so a path can be checked with
 * CanNavigateTo and opened with NavigateToAsync. Back and close calls act on a view model or a
 * deck and return whether they succeeded, and each navigation call can chain an existing context.
 */
using System;
using MvvmCross.Core.ViewModels;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxNavigationService
    {
        void SetBaseNavigationStack(string rootPath, Type mainViewModel);

        void AddNavigableViewModel(string key, PhxNavigableViewModelConfig nvm);

        void AddNavigableFlow(string key, PhxNavigableFlowConfig flow);

        void AddNavigableDeck(string key, PhxNavigableDeckConfig nd);

        Boolean CanNavigateTo(String path);

        Task<Boolean> NavigateBackAsync(IPhxViewModel vm, IPhxNavigationContext chainedNavigationContext = null);

        Task<Boolean> NavigateCloseAsync(IPhxViewModel vm, bool leaveEmptyDeck = false, bool popDeck = false, IPhxNavigationContext chainedNavigationContext = null);

        /// <summary>
        /// Closes by deck name rather than by view model.
        /// </summary>
        Task<Boolean> NavigateCloseAsync(string targetDeck, IPhxNavigationContext chainedNavigationContext = null);

        Task<IPhxViewModel> NavigateToAsync(String path, IPhxNavigationContext chainedNavigationContext = null);

        IPhxViewModel CurrentTopViewModel { get; }

        IPhxViewModel CurrentDeckViewModel { get; }

        Boolean Locked { get; set; }

        IPhxViewModel MainViewModel { get; }

        PhxNavigationDeck MainDeck { get; }

        String CurrentNavigationPath { get; }

        IPhxNavigationContext CurrentNavigationContext { get; }
        
        void HandleNativeWrapNavigation(IMvxViewModel wrapViewModel, IMvxViewModel referenceViewModel);

        bool UseVirtualBackstack { get; set; }
    }
}
