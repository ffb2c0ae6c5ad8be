/*
 * Identifies a navigation by a Guid.
 */
using System;
using Phoenix.Core;

namespace Phoenix.Core
{
    public interface IPhxNavigationContext
    {
        Guid Id { get; }
    }
}
