/*
 * Holds a run of workflow steps, the threads it waits on, the threads that follow it, and its
 * execution status. Adding a thread to RequiredThreads also adds this thread to that thread's
 * SubsequentThreads through collection events, and removing it undoes the link. Adding directly to
 * SubsequentThreads updates nothing else. Fail spreads a failure down every subsequent thread.
 * Threads sort by Level, then by the top-most, left-most diagram position of their steps.
 */
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Objects.Executable;
using System;
using System.Drawing;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Workflow
{
	internal class WorkflowThread : IWorkflowThread, IComparable
	{
		/// <summary>
		/// Changed only through AddStep; the public Steps views are read-only wrappers.
		/// </summary>
		private List<IExecutable> steps;
		private int level;
		private Guid id;
		private GenericCollection<WorkflowThread> requiredThreads;
		private List<WorkflowThread> subsequentThreads;
		private IExecutable topLevelStep;
		private WorkflowThreadExecutionStatusType executionStatus;

		public WorkflowThread()
			: this(0) { }

		public WorkflowThread(int level)
		{
			this.id = Guid.NewGuid();
			this.level = level;
			this.steps = new List<IExecutable>();
			this.requiredThreads = new GenericCollection<WorkflowThread>();
			this.subsequentThreads = new List<WorkflowThread>();
            // Keeps each required thread's SubsequentThreads pointing back at this thread.
            requiredThreads.Added += new ItemEventHandler<WorkflowThread>(requiredThreads_Added);
            requiredThreads.Removed += new ItemEventHandler<WorkflowThread>(requiredThreads_Removed);
			// New threads start as WaitingToExecute, the only status under which the executor runs
			// them.
			executionStatus = WorkflowThreadExecutionStatusType.WaitingToExecute;
		}

		public void AddStep(IExecutable step)
		{
			// topLevelStep holds the most recently added step. Once any step is present, an
			// initial workflow step throws, so such a step can only be first in a thread.
			if (step.IsInitialWorkflowStep && topLevelStep != null)
			{
				throw new WorkflowThreadException(ResourceStringHelper.GetWorkflowResourceString("multiple.top.level.steps.in.a.thread"));
			}

			topLevelStep = step;
			this.steps.Add(step);
		}

		public IList<IExecutable> Steps
		{
			get { return this.steps.AsReadOnly(); }
		}

		public IList<WorkflowThread> RequiredThreads
		{
			// Returns the live collection so additions raise Added and update back links. The
			// IWorkflowThread versions return read-only copies instead.
			get { return this.requiredThreads; }
		}

		public IList<WorkflowThread> SubsequentThreads
		{
			get { return this.subsequentThreads; }
		}

		public Guid Id
		{
			get { return id; }
		}

		public int Level
		{
			get
			{
				return level;
			}
			set
			{
				if (value != level)
				{
					level = value;
				}
			}
		}

		public WorkflowThreadExecutionStatusType ExecutionStatus
		{
			get { return executionStatus; }
			set
			{
				if (value != executionStatus)
				{
					executionStatus = value;
				}
			}
		}

		#region IWorkflowThread Members

		Guid IWorkflowThread.Id
		{
			get { return Id; }
		}

		IList<IExecutable> IWorkflowThread.Steps
		{
			get { return this.steps.AsReadOnly(); }
		}

		IList<IWorkflowThread> IWorkflowThread.RequiredThreads
		{
			get { return new List<WorkflowThread>(this.requiredThreads).ConvertAll<IWorkflowThread>(t => t).AsReadOnly(); }
		}

		IList<IWorkflowThread> IWorkflowThread.SubsequentThreads
		{
			get { return this.subsequentThreads.ConvertAll<IWorkflowThread>(t => t).AsReadOnly(); }
		}

		int IWorkflowThread.Level
		{
			get { return Level; }
		}

		WorkflowThreadExecutionStatusType IWorkflowThread.ExecutionStatus
		{
			get { return ExecutionStatus; }
		}

		#endregion

		public void Fail(ExecutionResult result)
		{
			this.FailedResult = result;
			this.ExecutionStatus = WorkflowThreadExecutionStatusType.StepFailed;
			// Recurses through every downstream thread, each storing the same failed result and
			// StepFailed status.
			foreach (WorkflowThread thread in this.subsequentThreads)
			{
				thread.Fail(result);
			}
		}

		public ExecutionResult FailedResult { get; protected set; }

		#region IComparable Members

		public int CompareTo(object obj)
		{
			WorkflowThread wt = obj as WorkflowThread;
			// Example: threads at levels 1 and 2 order by level alone. At equal levels, a thread
			// whose top point is (10,20) sorts before one at (5,30) because Y is compared first.
			int result = level.CompareTo(wt.level);
			if (result == 0)
			{
				Point leftPoint = GetTopLevelPoint();
				Point rightPoint = wt.GetTopLevelPoint();
				result = comparePoints(leftPoint, rightPoint);
			}
			return result;
		}

		#endregion

		internal Point GetTopLevelPoint()
		{
			// Point.Empty is returned when no step has a diagram object. Otherwise the smallest
			// location by Y then X wins, so (50,20) and (10,20) give (10,20).
			Point point = Point.Empty;
			for (int i = 0; i < steps.Count; i++)
			{
				var obj = steps[i].Workflow.WorkflowDiagramInformation.GetDiagramObjectForTag(
                    steps[i].GetObjectIdentifierWithoutVersion());
				if (obj != null)
				{
					if (object.Equals(point, Point.Empty))
					{
						point = obj.Location;
					}
					else if (comparePoints(obj.Location, point) < 0)
					{
						point = obj.Location;
					}
				}
			}

			return point;
		}

		private int comparePoints(Point point1, Point point2)
		{
			int result = point1.Y.CompareTo(point2.Y);
			if (result == 0)
			{
				result = point1.X.CompareTo(point2.X);
			}
			return result;
		}


        private void requiredThreads_Added(object sender, ItemEventArgs<WorkflowThread> e)
        {
            WorkflowThread thread = e.Item;
            // The Contains check keeps this thread from being listed twice when it is added again
            // as a required thread's follower.
            if (!thread.SubsequentThreads.Contains(this))
            {
                thread.SubsequentThreads.Add(this);
            }
        }

        private void requiredThreads_Removed(object sender, ItemEventArgs<WorkflowThread> e)
        {
            WorkflowThread thread = e.Item;
            if (thread.SubsequentThreads.Contains(this))
            {
                thread.SubsequentThreads.Remove(this);
            }
        }
    }
}
