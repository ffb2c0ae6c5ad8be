/*
 * Base view-model contract that joins MvvmCross with a navigation context, view lifecycle
 * completion sources, visibility and embedding state, close and back commands, finalisation, and a
 * parent-child tree. Child view models are added and removed, told when moved to a parent, and
 * synced to the parent's visibility. ViewRevealed and ViewConcealed take a forwarded flag.
 * IPhxViewPresenter reports root status and pops the top view.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public interface IPhxViewModel : IMvxViewModel, IMvxNotifyPropertyChanged
    {
        IPhxNavigationContext NavigationContext { get; set; }

        TaskCompletionSource<bool> ViewCreatedCompletionSource { get; }
        TaskCompletionSource<bool> ViewDestroyedCompletionSource { get; }

		Boolean ViewVisible { get; }
		Boolean Embedded { get; }

        MvxCommand CloseCommand { get; }
        MvxCommand BackCommand { get; }
		Task<Boolean> HandleBack();

		void Update(Dictionary<string, string> properties);

        Task Finalize();

        MvxNotifyTask FinalizeTask { get; }

        Boolean SupportsOffline { get; }

        String NavigationTitle { get; }

        String Breadcrumb { get; }

        String Context { get; }
        Boolean Dirty { get; }

        void AddChildViewModel(IPhxViewModel viewModel);

        void RemoveChildViewModel(IPhxViewModel ViewModel);

        void DidMoveToParentViewModel(IPhxViewModel viewModel);

        void SyncViewModelVisibilityState(IPhxViewModel parent);

        void ViewRevealed(Boolean forwarded = false);

        void ViewConcealed(Boolean forwarded = false);
    }

    public interface IPhxViewPresenter
    {
        Boolean IsRootView { get; }

        Task<bool> PopTopView();
    }
}
