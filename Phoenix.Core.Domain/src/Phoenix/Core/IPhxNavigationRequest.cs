/*
 * Navigation request data: context, path string, stack of link items, path type, and named bool
 * options that fall back to a caller-supplied default.
 */
using Phoenix.Core;
using System;
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxNavigationRequest
    {
        IPhxNavigationContext NavigationContext { get; }

        String Path { get; }

        Stack<PhxNavigationItem> LinkStack { get; }

		PhxNavigationPathType NavigationPathType { get; }

        Boolean BoolOption(String option, Boolean defaultValue);
    }
}
