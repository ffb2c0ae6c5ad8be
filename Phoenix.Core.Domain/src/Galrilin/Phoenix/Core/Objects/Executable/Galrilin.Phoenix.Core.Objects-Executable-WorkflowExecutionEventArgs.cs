/*
 * Event data naming a workflow, the threads on its execution path and an identifier for that path.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    public class WorkflowExecutionEventArgs : EventArgs
    {
        public IWorkflow Workflow { get; }
        public ICollection<IWorkflowThread> ExecutionPath { get; }
        public Guid ExecutionPathId { get; }

        public WorkflowExecutionEventArgs(IWorkflow workflow, IEnumerable<IWorkflowThread> executionPath, Guid executionPathId )
        {
            Workflow = workflow;
            // The threads are copied into a new list, so later changes to the caller's sequence do
            // not show here, and a null sequence becomes an empty list.
            ExecutionPath = executionPath == null ? new List<IWorkflowThread>() : new List<IWorkflowThread>(executionPath);
            ExecutionPathId = executionPathId;
        }          
    }
}
