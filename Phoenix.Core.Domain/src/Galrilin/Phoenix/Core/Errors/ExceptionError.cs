/*
 * Wraps a caught exception as a GenericError, by default using its message as the name and its
 * stack trace as the description.
 */
using System;

namespace Galrilin.Phoenix.Core.Errors
{
	public class ExceptionError : GenericError
	{
		private Exception exception;
		public ExceptionError(Exception exception) : this(exception.Message, exception.StackTrace, exception)
		{

		}
		public ExceptionError(string name, string description, Exception exception) : base(name, description)
		{
			this.exception = exception;
		}

		public Exception Exception
		{
			get { return exception; }
		}
	}
}
