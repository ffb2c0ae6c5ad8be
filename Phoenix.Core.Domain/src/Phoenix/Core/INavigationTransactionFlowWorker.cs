/*
 * Flow that navigates to a path, with an action run before navigation and an action taking a bool
 * run after it.
 */
using System;
using Phoenix.Core;

namespace Phoenix.Core 
{
    public interface INavigationTransactionFlowWorker : IFlowWorker
    {
        INavigationTransactionFlowWorker WithPreNavigationAction(Action preNavAction);
        INavigationTransactionFlowWorker WithPostNavigationAction(Action<bool> postNavAction);

        INavigationTransactionFlowWorker WithNavigationPath(string path);
    }
}
