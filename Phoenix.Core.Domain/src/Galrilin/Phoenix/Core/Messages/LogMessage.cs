/*
 * Carries a log text and an optional exception, with HasException true when Exception is non-null.
 * The empty subclasses mark severity by their type alone.
 */
using System;

namespace Galrilin.Phoenix.Core.Messages
{
    public class LogMessage
    {
        public string Message { get; set; }
        public Exception Exception { get; set; }
        public bool HasException => Exception != null;
    }

    public class LogError: LogMessage
    { }

    public class LogWarning : LogMessage
    { }

    public class LogFatal : LogMessage
    { }

    public class LogInformation : LogMessage
    { }

    public class LogTrace : LogMessage
    { }

    public class LogDebug : LogMessage
    { }
}
