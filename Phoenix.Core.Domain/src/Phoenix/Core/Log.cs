/*
 * Static logger. Each WriteLine formats its text, passes it through the single Annotate function,
 * then raises Emitter so every subscribed sink receives the annotated line. Sinks filter per tag
 * by comparing the tag's LogVerbose level with VerboseLevel, which the static constructor sets
 * from the command line. Unhandled and unobserved exceptions are routed into WriteException, which
 * raises ExceptionReporter before writing the exception and its stack trace. Emission runs under
 * one lock, so annotators and emitters never run concurrently.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Phoenix.Core
{
    public class Log
    {
        /// <summary>
        /// Tags log when their level is at most this value: at 1, tags at level 0 and 1 are
        /// written, and level 2 needs 2.
        /// </summary>
        public static uint VerboseLevel { get; set; } = 0;
        public static event LogEmitter Emitter;
        /// <summary>
        /// Holds a single function that is replaced, not combined; AnnotateLink wraps the current
        /// one to stack annotators.
        /// </summary>
        public static LogAnnotate Annotate { get; set; }
        public static event Action<Enum, Exception> ExceptionReporter;

        /// <summary>
        /// Serialises InternalEmit so lines from different threads don't interleave.
        /// </summary>
        private static object mLock;

        /// <summary>
        /// Strips one leading '/' or '-' and lowercases the argument, so "-Verbose" and "/verbose"
        /// match "verbose" but "--verbose" does not; argName must be given in lowercase.
        /// </summary>
        private static bool HasArg(string argName)
        {
            var args = Environment.GetCommandLineArgs();
            return args.Any(arg =>
            {
                if (arg.Length > 0)
                {
                    if (arg[0] == '/' || arg[0] == '-')
                        return arg.Substring(1).ToLowerInvariant() == argName;
                }
                return false;
            });
        }

        static Log()
        {
            mLock = new object();
            TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>(TaskScheduler_UnobservedTaskException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // When both are given, "diagnostic" wins over "verbose".
            VerboseLevel = HasArg("diagnostic") ? 2U : HasArg("verbose") ? 1U : 0U;

            Emitter += DebugEmitter;
            Emitter += ConsoleEmitter;
            Annotate = LogTagAnnotate;
        }

        private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // Written only if no handler has already observed the exception.
            if (!e.Observed)
            {
                WriteException(e.Exception);
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                WriteException(ex);
            }
            else
            {
                // The thrown object isn't an Exception, so only a generic line is written.
                WriteLine("An unknown exception fired in the current domain.{0}", e.IsTerminating ? " Terminating..." : string.Empty);
            }
        }

        private static void DebugEmitter(Enum logTag, string message)
        {
        }

        public static bool LogForTag(Enum logTag)
        {
            var flagsAttrib = EnumHelper.GetAttributeOfType<LogVerboseAttribute>(logTag);
            // Tags without LogVerbose count as level 0, which passes at every VerboseLevel.
            uint verbosity = flagsAttrib == null ? 0 : flagsAttrib.VerbosityLevel;
            return verbosity <= VerboseLevel;
        }


        public static void ConsoleEmitter(Enum logTag, string message)
        {
            if (!LogForTag(logTag)) return;
            // The previous colour is restored afterwards so a tag's colour doesn't carry into
            // later console output.
            var currentColor = Console.ForegroundColor;
            var newColor = EnumHelper.GetColor(logTag);
            Console.ForegroundColor = newColor.HasValue ? newColor.Value : currentColor;
            Console.WriteLine(message);
            Console.ForegroundColor = currentColor;
        }

        public static string LogTagAnnotate(Enum logTag, string messageFormat, string message) => EnumHelper.AsString(logTag) + ": " + message;
        public static string DateTimeAnnotate(Enum logTag, string messageFormat, string message)
        {
            var timestamp = DateTime.Now.ToString("yyyy'-'MM'-'dd' 'HH':'mm':'ss.fff");
            return timestamp + ": " + message;
        }

        public static void WriteLine() => InternalEmit(Severity.Info, string.Empty, string.Empty);

        public static void WriteLine(string format, params object[] args) => InternalEmit(Severity.Info, format, string.Format(format, args));

        /// <summary>
        /// Passes the text unformatted, so any braces in it are written as they are.
        /// </summary>
        public static void WriteLine(string message) => InternalEmit(Severity.Info, message, message);

        public static void WriteLine(Enum logTag, string message) => InternalEmit(logTag, message, message);

        public static void WriteLine(Enum logTag, string format, params object[] args) => InternalEmit(logTag, format, string.Format(format, args));

        /// <summary>
        /// Returns the number of lines written; each line becomes its own annotated entry.
        /// </summary>
        public static uint WriteLines(Enum logTag, IEnumerable<string> lines)
        {
            uint count = 0;
            foreach (var line in lines)
            {
                WriteLine(logTag, line);
                count++;
            }
            return count;
        }

        /// <summary>
        /// Splits on '\n' and trims trailing whitespace, which also drops the '\r' of CRLF text;
        /// "a\r\nb" yields "a" and "b" and returns 2.
        /// </summary>
        public static uint WriteLines(Enum logTag, string lines) => WriteLines(logTag, lines.Split('\n').Select(line => line.TrimEnd()));

        public static void WriteException(Exception exception) => WriteException(Severity.Exception, exception);

        public static void WriteException(Enum logTag, Exception exception)
        {
            if (ExceptionReporter != null)
                ExceptionReporter(logTag, exception);

            // Walks the inner-exception chain. Each level writes "Type: message", then its stack
            // trace: the first trace line is prefixed "Stack Trace: " and the rest are indented to
            // line up under it. Inner levels read "Inner Type: message" and gain two spaces of
            // indent each.
            var ex = exception;
            string firstLine = "Stack Trace: ";
            string otherLines = "             ";
            string format = "{0}{2}: {1}";
            string indent = string.Empty;
            while (ex != null)
            {
                WriteLine(logTag, format, indent, ex.Message, ex.GetType().Name);
                var indent2 = indent + otherLines;
                // Removing '\r' lets Windows line breaks split cleanly on '\n'.
                var lines = ex.StackTrace == null ? new string[] { "Stack Trace Not Available" } : ex.StackTrace.Replace("\r", string.Empty).Split('\n');
                for (int i = 0; i < lines.Length; ++i)
                {
                    var line = lines[i].Trim();
                    var firstIndent = i == 0 ? firstLine : indent2;
                    WriteLine(logTag, "{0}{1}", firstIndent, line);
                }

                format = "{0}Inner {2}: {1}";
                indent = indent + "  ";
                ex = ex.InnerException;
            }
        }

        /// <summary>
        /// Annotate and Emitter are invoked without null checks, so both must stay set; the static
        /// constructor gives each a default.
        /// </summary>
        private static void InternalEmit(Enum logTag, string messageFormat, string message)
        {
            lock (mLock)
            {
                var annotated = Annotate(logTag, messageFormat, message);
                Emitter(logTag, annotated);
            }
        }
    }
}
