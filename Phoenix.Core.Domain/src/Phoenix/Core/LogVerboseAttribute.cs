/*
 * Marks a log tag with the verbosity level it needs to be logged.
 */
using System;

namespace Phoenix.Core
{
    public class LogVerboseAttribute : Attribute
    {
        public uint VerbosityLevel { get; set; }
    }
}
