/*
 * Event data that carries one job, fixed at construction; the job may be null.
 */
using System;

namespace Galrilin.Phoenix.Core.Jobs
{
	/// <summary>
	/// Summary description for JobEventArgs.
	/// </summary>
	public class JobEventArgs : EventArgs
	{
		public JobEventArgs ( IJob job ) 
		{
            this.job = job;
		}
			
        private IJob job = null;
        public IJob Job
        {
            get { return job; }
        }
	}
}
