using System;

namespace Phoenix.Core
{
    /// <summary>
    /// Decorates a log line before it is emitted.
    /// </summary>
    public delegate string LogAnnotate(Enum logTag, string messageFormat, string message);
}
