/*
 * Base contract for the flow workers. Chainable With calls set parameters, offline support,
 * creator, navigation context and cancellation token, and each can be read back through a matching
 * property. ExecuteAsync runs the flow and returns an IFlowReceipt.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace Phoenix.Core
{
    public interface IFlowWorker
    {
        IFlowWorker WithParameters(Dictionary<string, string> parameters);

        Dictionary<string, string> Parameters { get; }

        IFlowWorker WithOfflineSupport(bool offlineSupport);

        bool OfflineSupport { get; }

        IFlowWorker WithCreator(Object creator);

        Object Creator { get; }

        Task<IFlowReceipt> ExecuteAsync();

        IFlowWorker WithNavigationContext(IPhxNavigationContext navigationContext);

        IPhxNavigationContext NavigationContext { get; }
        IFlowWorker WithCancellationToken(CancellationToken token);
        CancellationToken CancellationToken { get; }

    }
}
