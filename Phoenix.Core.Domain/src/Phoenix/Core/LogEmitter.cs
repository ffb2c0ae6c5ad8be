using System;

namespace Phoenix.Core
{
    /// <summary>
    /// Writes an annotated log line somewhere.
    /// </summary>
    public delegate void LogEmitter(Enum logTag, string message);
}
