/*
 * Maps view-model types to embedded view hosts. The generic register and unregister calls bind a
 * host to a TViewModel, and the dictionary is keyed by Type.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;

namespace Phoenix.Core
{
    public interface IPhxEmbeddedViewPresenter
    {
        Dictionary<Type, IPhxEmbeddedViewHost> ViewHostDictionary { get; }

        void RegisterViewModelAtViewHost<TViewModel>(IPhxEmbeddedViewHost host) where TViewModel : IMvxViewModel;

        void UnregisterViewModelAtViewHost<TViewModel>(IPhxEmbeddedViewHost host) where TViewModel : IMvxViewModel;
    }
}
