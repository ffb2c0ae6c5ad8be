/*
 * Reports the outcome of a job submission: success, where the job went, a result type, any
 * exception or error message, and the submitted job.
 */
#region Namespaces

using System;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public interface IJobQueueSubmitResult
	{
		#region Public properties

		bool						Successful { get; }
		JobSubmitLocation			SubmitLocation { get; }

		JobSubmitResultType			SubmitResultType { get; set; }

		Exception					SubmitException { get; set; }
		ResourceString				SubmitErrorMessage { get; set; }
		IJob						SubmittedJob { get; }

		#endregion Public properties
	}

	/// <summary>
	/// Names the queue that received the job: a local queue server or the job queue server.
	/// </summary>
	public enum JobSubmitLocation
	{
		LocalQueueServer,
		JobQueueServer
	}

	/// <summary>
	/// Success is set apart from the other values, each of which names why a submission did not go
	/// through.
	/// </summary>
	public enum JobSubmitResultType
	{
		Success,

		Error,
		NoServersFound,
		ServerNotAcceptingRequests,
		JobManagementServiceNotConfigured
	}
}
