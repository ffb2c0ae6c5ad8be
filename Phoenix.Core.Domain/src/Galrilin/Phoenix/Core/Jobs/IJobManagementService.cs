#region Namespaces

using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Jobs.Configuration;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Services;

#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	/// <summary>
	/// Creates, submits, tracks, merges and deletes jobs, locally or remotely.
	/// </summary>
	public interface IJobManagementService : IService
	{
		#region Properties

		/// <summary>
		/// Configuration switches for the queue connection.
		/// </summary>
		bool						UseLocalConfigAsDefault	{ get; set; }
		/// <summary>
		/// Configuration switches for the queue connection.
		/// </summary>
		bool						UseRemoting				{ get; set; }
		/// <summary>
		/// Configuration switches for the queue connection.
		/// </summary>
		bool						UseThreadedJobMonitoring	{ get; set; }
		/// <summary>
		/// The queue type used when remoting is off.
		/// </summary>
		string NonRemotingJobQueueType						{ get; set; }

		/// <summary>
		/// 	If true, then there are settings indicating that remote job submit is possible.  This
		/// 	does not guarantee that the remote submit will be successful.
		/// 
		/// 	This is 'set' by SaveServerConfiguration
		/// </summary>
		bool						IsConfiguredForRemoteSubmit { get; set; }

		/// <summary>
		/// 	If true, then there are settings indicating that local job submit is possible
		/// 
		/// 	This is 'set' by SaveServerConfiguration
		/// </summary>
		bool IsConfiguredForLocalSubmit { get; }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Check CanExecuteRemotely before choosing remote submission.
		/// </summary>
		IJob						CreateJob(IExecutable executable);
		/// <summary>
		/// Check this before choosing remote submission.
		/// </summary>
		bool						CanExecuteRemotely(IExecutable executable);
		/// <summary>
		/// Tells whether the executable can produce intermediate results.
		/// </summary>
		bool						CanProduceIntermediateResults(IExecutable executable);
		/// <summary>
		/// The overload without a batchId creates a job outside any batch.
		/// </summary>
		IJob						CreateJob(string processFile, string dataPath, string args);
		/// <summary>
		/// Creates a job within the given batch.
		/// </summary>
		IJob						CreateJob(Guid batchId, string processFile, string dataPath, string args);
		/// <summary>
		/// Returns all jobs.
		/// </summary>
		IList<IJob>					GetJobs();
		/// <summary>
		/// The result reports success, the location used and any error.
		/// </summary>
		IJobQueueSubmitResult		SubmitJob(IJob job);
		/// <summary>
		/// The result reports the outcome of the cancellation.
		/// </summary>
		IJobQueueSubmitResult		CancelJob(IJob job);
		/// <summary>
		/// Merges the results into the destination project; keepProjectOpen leaves that project
		/// open afterwards.
		/// </summary>
		bool						MergeFinishedJob(IJob job, string destinationProject, bool keepProjectOpen);
		/// <summary>
		/// Updates or deletes the given job.
		/// </summary>
		void						UpdateJob(IJob job);
		/// <summary>
		/// Updates or deletes the given job.
		/// </summary>
		void						DeleteJob(IJob job);

		/// <summary>
		/// GetServerConfiguration reads the settings; SaveServerConfiguration writes them and sets
		/// the IsConfigured flags.
		/// </summary>
		JobManagementConfiguration	GetServerConfiguration();
		/// <summary>
		/// Writes the settings and sets the IsConfigured flags.
		/// </summary>
		void						SaveServerConfiguration();

		#endregion Methods

		#region Events

		/// <summary>
		/// Events raised for job changes.
		/// </summary>
		event JobEventHandler		JobSubmitted;
		/// <summary>
		/// Events raised for job changes.
		/// </summary>
		event JobEventHandler		JobUpdated;
		/// <summary>
		/// Events raised for job changes.
		/// </summary>
		event JobListEventHandler	JobListUpdated;

		#endregion Events
	}

	/// <summary>
	/// Handler for events that report on one job.
	/// </summary>
	public delegate void JobEventHandler(object sender, JobEventArgs e);
	/// <summary>
	/// Handler for events that report on a list of jobs.
	/// </summary>
	public delegate void JobListEventHandler(object sender, JobListEventArgs e);
}
