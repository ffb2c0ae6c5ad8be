/*
 * Cache returns an int index, and GetAndClear takes that index to get back an MvvmCross request.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Phoenix.Core
{
    public interface IPhxViewModelRequestCache
    {
        int Cache(MvxViewModelRequest request);
        MvxViewModelRequest GetAndClear(int index);
    }
}
