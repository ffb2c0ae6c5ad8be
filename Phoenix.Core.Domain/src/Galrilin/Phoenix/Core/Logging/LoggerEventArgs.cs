/*
 * Carries one immutable log record: text, level, optional exception, event id, elapsed
 * milliseconds, process and parameters. All of these are set once in the constructor and read
 * through getters.
 */
using System;


namespace Galrilin.Phoenix.Core.Logging
{
	public class LoggerEventArgs : EventArgs
	{
		private LoggingLevel level;
		private string entry;
		private string event_id;
		private long? processtimeMilliseconds;
		private string process;
		private string parameters;
		private Exception exception;

		/// <summary>
		/// Leaves every optional field null, so only the entry and the level are set.
		/// </summary>
		public LoggerEventArgs(string entry, LoggingLevel level) : this(entry, level, null, null,  null, null, null)
		{
		}

		public LoggerEventArgs(string entry, LoggingLevel level, Exception exception, string event_id, long? processtimeMilliseconds, string process, string parameters)
		{
			this.level = level;
			this.entry = entry;
			this.exception = exception;
			this.event_id = event_id;
			this.processtimeMilliseconds = processtimeMilliseconds;
			this.process = process;
			this.parameters = parameters;
		}

		public LoggingLevel Level
		{
			get { return this.level; }
		}

		public string Entry
		{
			get { return this.entry; }
		}

		public Exception Exception
		{
			get { return this.exception; }
		}

		public string EventID
		{
			get { return this.event_id; }
		}



		public long? ProcessTimeMilliseconds
		{
			get { return this.processtimeMilliseconds; }
		}

		public string Process
		{
			get { return this.process; }
		}

		public string Parameters
		{
			get { return this.parameters; }
		}

		/// <summary>
		/// Declared new rather than override, so it runs only through a LoggerEventArgs-typed
		/// reference; a call through an object reference gets the base ToString. Null fields print
		/// as empty, so an entry "x" alone gives "x,,,,".
		/// </summary>
		public new string ToString()
		{
			return ($"{entry},{event_id},{processtimeMilliseconds},{process},{parameters}");
		}
	}
}
