/*
 * A run of workflow steps linked to the threads it requires and the threads that follow it, with a
 * Level and an execution status. Fail stores an ExecutionResult, which is then read back through
 * FailedResult.
 */
using System;
using System.Collections.Generic;
using Galrilin.Phoenix.Core.Objects.Executable;

namespace Galrilin.Phoenix.Core.Workflow
{
  public interface IWorkflowThread
  {
    Guid Id { get; }
    IList<IExecutable> Steps { get; }
    IList<IWorkflowThread> RequiredThreads { get; }
    IList<IWorkflowThread> SubsequentThreads { get; }
    int Level { get; }
    void Fail(ExecutionResult result);
    WorkflowThreadExecutionStatusType ExecutionStatus { get; }
    ExecutionResult FailedResult { get; }
  }

  public enum WorkflowThreadExecutionStatusType
  {
    WaitingToExecute,
    NotSelectedToExecute,
    Executing,
    Executed,
    StepFailed    
  }
}
