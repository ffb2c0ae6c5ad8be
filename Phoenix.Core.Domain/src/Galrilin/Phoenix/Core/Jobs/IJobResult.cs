/*
 * The disposable outcome of a job, with its result type, any exception or error message, the
 * result data and an acknowledged flag.
 */
#region Namespaces

using System;

#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public interface IJobResult : IDisposable
	{
		#region Public properties

		bool						Successful { get; }
		bool						Cancelled { get; }
		bool						Failed { get; }

		/// <summary>
		/// Successful, Cancelled and Failed are read-only, while ResultType can be set;
		/// JobResultType also includes None and AssemblyVersionMismatch.
		/// </summary>
		JobResultType				ResultType { get; set; }

		Exception					JobException { get; set; }
		Types.ResourceString		JobErrorMessage { get; set; }
		IJobData					ResultData { get; }

		bool						Acknowledged { get; set; }
		bool Disposed { get;  }
		#endregion Public properties
	}
}
