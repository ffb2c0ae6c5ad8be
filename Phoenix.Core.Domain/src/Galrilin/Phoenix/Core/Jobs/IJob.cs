/*
 * Describes a job submitted for processing, carrying identity, batch, state, priority, raw data
 * and result, plus the machines, users and times of submission, receipt and processing. A job is
 * comparable, cloneable and disposable, and it can run either as an external process or from an
 * executable.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Net;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Jobs
{
	public interface IJob : IComparable, IComparable<IJob>, ICloneable, IDisposable
	{
		#region Public properties

		/// <summary>
		/// Id is read-only, while BatchId can be set; IJobManagementService.CreateJob has an
		/// overload that takes a batch id.
		/// </summary>
		Guid						Id				{ get; }
		Guid						BatchId			{ get; set; }

		/// <summary>
		/// State takes JobState values, which run from NotSubmitted (0) through queueing,
		/// processing and completion states to Finished, Cancelled or Deleted (14).
		/// </summary>
		JobState					State			{ get; set; }

		string						Name			{ get; set; }
		string						Description		{ get; set; }

		/// <summary>
		/// Priority uses JobPriorityLevel, from Lowest (0) to Highest (4); IJobProvider.GetNextJob
		/// can restrict jobs to a range of these levels.
		/// </summary>
		JobPriorityLevel			Priority		{ get; set; }
		bool						Promote			{ get; set; }

		// submit-related stuffs
		DateTime					SubmitDateTime		{ get; }
		string						SubmitMachineName	{ get; }
		string						SubmitUserName		{ get; }
		bool						WasInLocalQueue		{ get; }

		// received-related stuffs
		DateTime					ReceivedDateTime	{ get; }
		string						ReceivedMachineName	{ get; set; }
		IPAddress					ReceivedMachineAddress{ get; set; }

		// process-related stuffs
		DateTime					ProcessingStartDateTime	{ get; }
		DateTime					ProcessingEndDateTime	{ get; }
		TimeSpan					ProcessingTime			{ get; }
		string						ProcessingMachineName	{ get; }
		IPAddress					ProcessingMachineAddress{ get; set; }

		// result-related stuffs
		IJobResult					Result			{ get; }

		// required client assemblies
		IList<AssemblyIdentifier>	ClientAssemblies { get; }
		
		// contains raw data
		IJobData					Data			{ get; }

		string						SourceProjectFile { get; set; }
		bool						CanBeDeleted { get; }

		long						SubmittedJobSize { get; }
		IList<ExecutableStatus>		ExecutableStatuses { get; }
		Guid						StartingExecutableId { get; set; }
		#endregion

		#region Methods

		IJob						AsUpdateCopy();
		/// <summary>
		/// One overload takes another IJob, the other takes an IExecutable, which is the type that
		/// IJobManagementService.CreateJob builds jobs from.
		/// </summary>
		void						Update(IJob updatedJob);
		void						Update(IExecutable executable);

		#endregion
		bool Disposed { get; }
		DateTime LastModifiedDateTime { get; }
		Guid RepositoryId { get; }
		string RepositoryName { get; }
		JobProcessType ProcessType { get; }
		/// <summary>
		/// ProcessFileName, DataFolder and ProcessArguments match by name the processFile, dataPath
		/// and args parameters of IJobManagementService.CreateJob.
		/// </summary>
		string ProcessFileName { get; }
		string DataFolder { get; }
		string ProcessArguments { get; }
		bool IsExternalProcess { get; }
		bool IsReadyForMerge { get; }
		DateTime LastHeartbeatDateTime { get; set; }

		bool IsProcessedOnSameMachine(IJob otherJob);
	}
}
