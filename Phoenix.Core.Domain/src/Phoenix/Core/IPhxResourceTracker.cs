/*
 * Lifecycle-aware tracker that hands out weakly tracked timers, takes them back through
 * ReleaseWeakTrackedTimer, and creates weakly tracked MvvmCross messenger subscriptions.
 */
using System;

namespace Phoenix.Core
{
    public interface IPhxResourceTracker : IApplicationLifecycleCallbacks
    {
        ITimer CreateWeakTrackedTimer();

        void ReleaseWeakTrackedTimer(ITimer timer);

        MvvmCross.Plugins.Messenger.MvxSubscriptionToken CreateWeakTrackedSubscription<T>(Action<T> deliveryAction)
            where T : MvvmCross.Plugins.Messenger.MvxMessage;
    }
}
