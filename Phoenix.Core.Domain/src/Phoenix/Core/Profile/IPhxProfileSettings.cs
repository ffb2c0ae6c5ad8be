/*
 * Settings that hold profiles in a ConcurrentDictionary with string keys, so access from several
 * threads is supported.
 */
using System.Collections.Concurrent;

namespace Phoenix.Core.Profile
{
    public interface IPhxProfileSettings : ISettings
    {
        ConcurrentDictionary<string, PhxProfile> Profiles { get; }
    }
}
