/*
 * A job queue that accepts submissions and cancellations by id, reports job statuses and marks
 * jobs finished.
 */
#region Namespaces

using System;
using System.Collections.Generic;

#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public interface IJobQueue
	{
		#region Methods

		[SendToLocalQueueOnError]
		IJobQueueSubmitResult		SubmitJob(IJob job);
		bool						CancelJob(Guid jobId);
		IJob						GetCompletedJob(IJob updatedJob);
		IJob						GetSubmittedJobStatus(Guid jobId);
		IList<IJob>					GetAllSubmittedJobStatus();
		/// <summary>
		/// Statuses are fetched per thread request id, and UnregisterThreadRequestId later drops
		/// that id.
		/// </summary>
		IList<IJob>					GetRecentlyUpdatedJobStatuses(Guid threadRequestId);
		void						UnregisterThreadRequestId(Guid threadRequestId);
		void						MarkJobFinished(IJob job);
		#endregion Methods
	}
}
