/*
 * Hands out jobs, optionally within a priority range, and takes status updates, completion notices
 * and cancellation checks.
 */
#region Namespaces


#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public interface IJobProvider
	{
		#region Methods

		IJob						GetNextJob();
		IJob						GetNextJob(JobPriorityLevel lowestLevelAccepted, JobPriorityLevel highestLevelAccepted);
		bool						UpdateJobStatus(IJob job);
		void						NotifyOfJobCompletion(IJob job);
		bool						IsJobCancelled(IJob job);

		#endregion Methods
	}
}
