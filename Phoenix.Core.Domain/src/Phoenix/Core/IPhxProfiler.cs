/*
 * Produces a profile as a list of strings.
 */
using System.Collections.Generic;

namespace Phoenix.Core
{
    public interface IPhxProfiler
    {
        List<string> GenerateProfile();
    }
}
