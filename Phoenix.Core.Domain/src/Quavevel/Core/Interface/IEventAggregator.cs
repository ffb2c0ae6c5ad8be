using System;
using System.Threading;
using System.Threading.Tasks;

namespace Quavevel.Core.Interface
{
    /// <summary>
    /// Publishes messages to the handlers registered for their type. The host program hands the
    /// implementation in through the service locator.
    /// </summary>
    public interface IEventAggregator
    {
        void Raise<T>(T message);

        Task RaiseAsync<T>(T message);

        void Register<T>(Action<T> handler, SynchronizationContext context);

        void Unregister<T>(Action<T> handler, SynchronizationContext context);
    }
}
