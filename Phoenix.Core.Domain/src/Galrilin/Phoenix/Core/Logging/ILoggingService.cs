using System;
using Galrilin.Phoenix.Core.Services;

namespace Galrilin.Phoenix.Core.Logging
{
    /// <summary>
    /// The possible logging levels for Phoenix logging.  Used to affect
    /// what types of messages are logged during application execution.
    /// </summary>
    public enum LoggingLevel {Trace = 0, Debug = 1, Info = 2, Warn = 3, Error = 4, Fatal = 5, MaxLevel = 5, NoLogging = 6 }

    /// <summary>
	/// An interface for as class that provides logging services to the core and applications.
	/// The LoggingService is reponsible for handling exceptions that happen at different places
	/// within the application.
	/// </summary>
	public interface ILoggingService : IService
	{
		/// <summary>
		/// Gets the fully qualified path name of the log file.
		/// </summary>
		/// <returns></returns>
		string GetLogFilename();

		/// <summary>
		/// Cleans out the log.
		/// </summary>
		void ClearLog();

		/// <summary>
		/// This is the exception thrown during service intialization
		/// </summary>
		Exception InitializeError { get; }
	}
}
