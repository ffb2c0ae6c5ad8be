/*
 * Flow worker that raises events through PhxAsyncEventHandler when a view model's view appears or
 * disappears.
 */
using Phoenix.Core.Extensions;
using System.Runtime.CompilerServices;

namespace Phoenix.Core;

public interface IViewFlowWorker : IFlowWorker
{
    event PhxAsyncEventHandler<IPhxViewModel> ViewAppeared;
    event PhxAsyncEventHandler<IPhxViewModel> ViewDisappeared;
}
