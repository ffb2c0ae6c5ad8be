/*
 * Installs a log annotator on top of whatever Log.Annotate held and chains the two, so the earlier
 * annotator's output is passed into the new one. Disposing restores the earlier annotator, so
 * links should be disposed in reverse order of creation.
 */
using System;

namespace Phoenix.Core
{
    public class AnnotateLink : IDisposable
    {
        private LogAnnotate Current { get; set; }
        private LogAnnotate Previous { get; set; }

        public AnnotateLink(LogAnnotate annotater)
        {
            Current = annotater;
            Previous = Log.Annotate;
            Log.Annotate = Annotate;
        }

        private string Annotate(Enum logTag, string messageFormat, string message)
        {
            // The previous annotator runs first, so the newest link's text ends up outermost.
            return Current(logTag, messageFormat, GetPrevious(logTag, messageFormat, message));
        }

        private string GetPrevious(Enum logTag, string messageFormat, string message)
        {
            if (Previous != null) return Previous(logTag, messageFormat, message);
            return message;
        }

        public void Dispose()
        {
            Log.Annotate = Previous;
        }
    }
}
