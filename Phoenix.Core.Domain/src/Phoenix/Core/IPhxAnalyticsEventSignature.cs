/*
 * Describes an analytics event by its name, logged name, time limit and parameter signatures keyed
 * by string.
 */
using System;
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxAnalyticsEventSignature
    {
        string EventName { get; }
        string LogName { get; }
        TimeSpan Limit { get; }

        Dictionary<string, IPhxAnalyticsParameterSignature> Parameters { get; }
    }
}
