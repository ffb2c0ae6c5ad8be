using Galrilin.Phoenix.Core.Jobs.Configuration;

namespace Galrilin.Phoenix.Core.Jobs 
{
    /// <summary>
    /// This class is a wrapper for the information required to actually "submit" a job to a job queue server including:
    /// 
    /// JobQueue - This is the JobQueueServerConfiguration object that identifies the job queue to submit the job to
    /// JobPriority - This is the priority to submit the job as.  See JobPriority for more details
    /// SubmitJob - This is a descision as to whether to actually submit the job or not, provided as a bool
    ///             with a value of false not to submit the job, or true to submit the job
    /// </summary>
	public class JobSubmitInfo
	{
        /// <summary>
        /// Setters are protected, so the values are fixed after construction except in subclasses.
        /// </summary>
        public JobSubmitInfo(JobQueueServerConfiguration queue, JobPriorityLevel priority, bool submitJob) 
        {
            JobQueue = queue;
            JobPriority = priority;
            SubmitJob = submitJob;
        }
            
        /// <summary>
        /// Sets or gets the JobQueueServerConfiguration that the job should be submitted to
        /// </summary>
        public JobQueueServerConfiguration JobQueue { get; protected set; }

        /// <summary>
        /// Sets or gets the priority in which job should be submitted as
        /// </summary>
        public JobPriorityLevel JobPriority { get; protected set; }

        /// <summary>
        /// Sets or gets the decision as to whether to actually submit the job or not.  
        /// This is the property that is used after the serverExecutionContext is set to 
        /// determine if the job should actually be executed on a service or not
        /// </summary>
        public bool SubmitJob { get; protected set; }

        /// <summary>
        /// This is a simple static JobSubmitInfo object that simply contains a property of false for the SubmitJob property
        /// </summary>
        public static readonly JobSubmitInfo JobSubmitFalse = new JobSubmitInfo(null, JobPriorityLevel.Normal, false);
    }
    
}
