/*
 * Event data that carries a list of jobs. The list reference is stored as given, so later changes
 * to that list show through JobList.
 */
using System;
using System.Collections.Generic;

namespace Galrilin.Phoenix.Core.Jobs
{
	public class JobListEventArgs	: EventArgs
	{
        private IList<IJob> jobList = null;

        public JobListEventArgs(IList<IJob> jobList)
        {
            this.jobList = jobList;
        }

        public IList<IJob> JobList
        {
            get { return jobList; }
        }
	}
}
