/*
 * Activity provider with an identifier and an optional location.
 */
using System;
namespace Phoenix.Core
{
    public interface IPhxUserActivityProvider
    {
        string Identifier { get; }
        Nullable<UserActivityProviderLocation> Location { get; }
    }
}
