/*
 * Holds one job's status snapshot: its identity, where and how it runs, its timing, sample counts
 * and UI enable flags. Status is expected to hold one of the four constants below.
 */
using System;

namespace Galrilin.Phoenix.Core.Messaging.Messages
{
	public class NlmeJobStatusMessage
	{
		public const String InProgressStatus = "In Progress";
		public const String FinishedStatus = "Finished";
		public const String CanceledStatus = "Canceled";
		public const String FailedStatus = "Failed";

		public Guid Id { get; set; }

		public String JobName { get; set; }

		public String MachineName { get; set; }

		public String ParallelProtocol { get; set; }

		public String Stage { get; set; }

		public DateTime? StartTime { get; set; }

		public DateTime? EndTime { get; set; }

		public String Status { get; set; }

		public Int32 NumOfSamples { get; set; }

		public Int32 NumOfSamplesCompleted { get; set; }

		public Int32 NumOfSamplesFailed { get; set; }

		public String Details { get; set; }

		public Boolean? ShowDetails { get; set; }

		public Boolean IsPreviewEnabled { get; set; }

		public Boolean IsCancelEnabled { get; set; }

		public Boolean IsFinished
		{
			get
			{
				// String equality is ordinal and case-sensitive, so only an exact constant
				// matches, and a null Status makes both IsFinished and IsCanceled false.
				return Status == FinishedStatus;
			}
		}

		public Boolean IsCanceled
		{
			get
			{
				return Status == CanceledStatus;
			}
		}

		public Boolean IsStopEarlyEnabled { get; set; }
	}
}
