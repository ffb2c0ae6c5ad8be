using System;

namespace Phoenix.Core
{
    /// <summary>
    /// Short calls that write tagged lines to the Log.
    /// </summary>
    public static class Phx
    {
        /// <summary>
        /// Writes an error line, prefixed with its tag, at Severity.Error.
        /// </summary>
        public static void TaggedError(string tag, string format, params object[] args)
        {
            Log.WriteLine(Severity.Error, "{0}: {1}", tag, string.Format(format, args));
        }
    }
}
