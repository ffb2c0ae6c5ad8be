using System;

namespace Galrilin.Phoenix.Core.Objects
{
    /// <summary>
    /// An interaface for a class that can temporarily suspend its events (when calls are made to Save/Load, etc.)
    /// </summary>
    public interface IEventSuspendable
    {
        /// <summary>
        /// The first counter increment.
        /// </summary>
        void SuspendEvents();

        /// <summary>
        /// The last counter decrement.
        /// </summary>
        void ResumeEvents();

        /// <summary>
        /// Unconditionally sets the counter to zero.
        /// </summary>
        /// <param name="force"></param>
        void ResumeEvents(bool force);

        /// <summary>
        /// True if the counter reaches a value greater than or equal to one.
        /// False if count is equal to zero.
        /// </summary>
        bool IsSuspended { get; }

        /// <summary>
        /// Raised when counter is reset and... 
        /// If any OnChange event handlers are added while the CountLock is enabled,
        ///     fires if count is > 0 after count is decremented.
        /// If any OnChange event handlers are added while the CountLock is disabled,
        ///     fires when CountLock is changed.
        /// </summary>
        event EventHandler EventsResumed;
    }
}
