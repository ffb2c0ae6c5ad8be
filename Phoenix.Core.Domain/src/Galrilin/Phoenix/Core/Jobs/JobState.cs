/*
 * Numbers the job states from NotSubmitted (0) to Deleted (14), covering submission, local and
 * server queues, processing, yielding and reclaiming execution, completion, and final outcomes.
 */
namespace Galrilin.Phoenix.Core.Jobs
{
	public enum JobState
	{
		NotSubmitted				= 0,
		Submitting					= 1,
		InLocalQueue				= 2,
		ReturnedToQueue				= 3,
		Submitted					= 4,
		SendingForProcessing		= 5,
		Processing					= 6,
		YieldingExecution			= 7,
		ReclaimingExecution			= 8,
		ProcessingComplete			= 9,
		CompleteInQueueServer		= 10,
		CompleteInLocalQueue		= 11,
		Finished					= 12,
		Cancelled					= 13,
		Deleted						= 14
	}
}
