/*
 * Host that shows an MvvmCross view-model request and reports whether it did.
 */
using MvvmCross.Core.ViewModels;

namespace Phoenix.Core
{
    public interface IPhxEmbeddedViewHost
    {
        bool Show(MvxViewModelRequest request);
    }
}
