using System;

namespace Phoenix.Core
{
    /// <summary>
    /// This is a pretty lame interface, but it will make unit testing miles easier in the view models
    /// that need to work with Guids.
    /// </summary>
    public interface IGuidService
    {
        /// <summary>
        /// Returns a new Guid, so tests can supply known values instead.
        /// </summary>
        Guid NewGuid();
    }
}
