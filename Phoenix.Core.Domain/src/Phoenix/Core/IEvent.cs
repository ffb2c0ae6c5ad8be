/*
 * Anything with start and end times and an on-now flag.
 */
using System;

namespace Phoenix.Core
{
    public interface IEvent
    {
        DateTime StartsAt { get; }
        DateTime EndsAt { get; }
        bool isOnNow { get; }
    }
}
