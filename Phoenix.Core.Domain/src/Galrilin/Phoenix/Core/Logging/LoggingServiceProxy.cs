using System.Diagnostics;
using System.IO;
using System.Reflection;
using Quavevel.Core.Interface;
using CommonServiceLocator;
using Galrilin.Phoenix.Core.Messages;


namespace Galrilin.Phoenix.Core.Logging
{
	/// <summary>
	/// Static proxy that prefixes each message with caller class, method, line and file, then
	/// publishes it as a log message on the event aggregator.
	/// </summary>
	public static class LoggingServiceProxy
	{
		#region Private Static Variables

		/// <summary>
		/// Resolved once when the class is first used, so the service locator must be set up before
		/// the first log call.
		/// </summary>
		private static readonly IEventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
		/// <summary>
		/// Frame 0 is GetCallerContext, frame 1 the public log method, frame 2 its caller; calling
		/// GetCallerContext from any other depth reports the wrong frame.
		/// </summary>
		private static int CALLER_INDEX = 2;

		#endregion

		#region Public Methods

		/// <summary>
		/// Writes alert message in log
		/// </summary>
		public static void Info(string message, System.Exception ex = null)
		{
			RaiseEvent(new LogInformation { Message = GetCallerContext() + "|" + message, Exception = ex });
		}
	
		/// <summary>
		/// Writes Debug message in log
		/// </summary>
		public static void Debug(string message, System.Exception ex = null)
		{
			RaiseEvent(new LogDebug { Message = GetCallerContext() + "|" + message, Exception = ex });
		}

		/// <summary>
		/// Writes Trace message in log
		/// </summary>
		public static void Trace(string message, System.Exception ex = null)
		{
			RaiseEvent(new LogTrace { Message = GetCallerContext() + "|" + message, Exception = ex });
		}

		/// <summary>
		/// Writes Fatal message in log
		/// </summary>
		public static void Fatal(string message, System.Exception ex = null)
		{
			RaiseEvent(new LogFatal { Message = GetCallerContext() + "|" + message, Exception = ex });
		}

		/// <summary>
		/// Writes Warning message in log
		/// </summary>
		public static void Warning(string message, System.Exception ex = null)
		{
			RaiseEvent(new LogWarning { Message = GetCallerContext() + "|" + message, Exception = ex });
		}

		/// <summary>
		/// Writes Error message in log
		/// </summary>
		public static void Error(string message, System.Exception ex = null)
		{
			RaiseEvent(new LogError { Message = GetCallerContext() + "|" + message, Exception = ex });
		}

		/// <summary>
		/// Writes Error message in log and write the exception detail to log.
		/// </summary>
		public static void LogErrorVerbose(string message, System.Exception ex = null)
		{
			// Calls Error directly, so the context names this method rather than its caller.
			Error(message, ex);

			if (ex == null) return;

			Error(ex.Source, null);
			Error(ex.StackTrace, null);

			// The base exception is logged only when there is an inner exception.
			if (ex.InnerException != null)
			{
				var baseException = ex.GetBaseException();
				Error(baseException.Message, null);
				Error(baseException.Source, null);
				Error(baseException.StackTrace, null);
			}

		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the information about the caller.
		/// </summary>
		private static string GetCallerContext()
		{
			// Line numbers and file names appear only when symbol files are present; otherwise
			// they are zero and null.
			var stackTrace = new StackTrace(true);
			var frame = stackTrace.GetFrame(CALLER_INDEX);
			MethodBase method = frame.GetMethod();
			return string.Format("{0}{1}{2}|{3}|{4}", method?.DeclaringType?.Name, GetClassMethodSeparator(method),
				method?.Name, frame?.GetFileLineNumber(), Path.GetFileName(frame?.GetFileName()));
		}

		/// <summary>
		/// Gets the separator between class and method name; empty for method names starting with a dot.
		/// </summary>
		private static string GetClassMethodSeparator(MethodBase method)
		{
			if (method == null)
				return string.Empty;
			// Omits the dot before names such as ".ctor", giving "Foo.ctor" rather than
			// "Foo..ctor".
			return (!method.Name.StartsWith(".")) ? "." : string.Empty;
		}


		private static void RaiseEvent(LogMessage logMessage)
		{
			// Sent asynchronously, so log entries may be written after the caller has moved on.
			_eventAggregator.RaiseAsync(logMessage);
		}

		#endregion
	}
}
