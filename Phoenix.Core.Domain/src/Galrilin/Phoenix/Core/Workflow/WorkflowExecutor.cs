/*
 * Runs a workflow as an ordered list of threads. The start steps are expanded, with nested
 * workflows replaced by their initial steps, and WorkflowPathGenerator turns them into threads.
 * Every step is license-checked before any thread runs in path order. Within a thread the first
 * failing step fails it and its downstream threads, and a decision point result suspends the
 * branches it didn't choose. A thread starting with a merge point runs only if one of its required
 * threads has executed. Executing and Executed bracket the run, while ExecutingStep and
 * ExecutedStep fire only for steps of the workflow held in _workflow.
 */
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow.Decision;
using System;
using System.Collections.Generic;
using System.Linq;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Workflow.Merge;

namespace Galrilin.Phoenix.Core.Workflow
{
	internal class WorkflowExecutor
	{
		public static bool AllowThreadedExecution { get; set; } = true;
		/// <summary>
		/// Workflow passed to the latest ExecuteWorkflow call. Steps whose Workflow differs from it
		/// belong to a nested workflow, so they are run through their own workflow and raise no
		/// step events here.
		/// </summary>
		private IWorkflow _workflow;

		private event WorkflowExecutionEventHandler _executing;
		public event WorkflowExecutionEventHandler Executing
		{
			add => _executing += value;
			remove => _executing -= value;
		}

		private event WorkflowExecutionEventHandler _executed;
		public event WorkflowExecutionEventHandler Executed
		{
			add => _executed += value;
			remove => _executed -= value;
		}

		private event CancelExecutableEventHandler _executingStep;
		public event CancelExecutableEventHandler ExecutingStep
		{
			add => _executingStep += value;
			remove => _executingStep -= value;
		}

		private event ExecutableEventHandler _executedStep;
		public event ExecutableEventHandler ExecutedStep
		{
			add => _executedStep += value;
			remove => _executedStep -= value;
		}

		public WorkflowThreadExecutionResult ExecuteWorkflow(IWorkflow workflow)
		{
			// Runs from the workflow's initial steps through to the end.
			return ExecuteWorkflow(workflow, workflow.GetInitialSteps(), true);
		}

		public WorkflowThreadExecutionResult ExecuteWorkflow(IWorkflow workflow, IExecutable[] steps, bool processToEnd)
		{
			// Starts as a success tied to the workflow, and the license check or thread execution
			// may replace it.
			var result = new WorkflowThreadExecutionResult(ExecutionResult.Success, workflow);
            _workflow = workflow;
            var executionPath = DetermineExecutionPath(workflow, steps, processToEnd);

            // Every step in every thread is checked before anything runs, so an unlicensed step
            // late in the path stops the whole run before any step executes.
            result = CheckStepsForValidLicense(result, executionPath);

            if (result.Result)
            {
                if (ServiceManager.IsLoggingServiceAvailable)
                {
                    var logger = new WorkflowLogger();
                    logger.LogWorkflowInformation(workflow, executionPath);
                }

                result = ExecuteThreads(workflow, result, executionPath);
            }

            return result;
        }

        private WorkflowThreadExecutionResult ExecuteThreads(IWorkflow workflow, WorkflowThreadExecutionResult result, IList<WorkflowThread> executionPath)
        {
            // One id is passed to both Executing and Executed so handlers can pair the start and
            // end of the same run.
            var workflowExecutionID = Guid.NewGuid();
            _executing?.Invoke(this, new WorkflowExecutionEventArgs(workflow, executionPath, workflowExecutionID));

            var executedThreads = new List<WorkflowThread>();
            foreach (var thread in executionPath)
            {
                result = ExecuteThread(result, thread);

                // A cancel request ends the run. The cancelled thread is left out of
                // executedThreads, so Executed reports only threads finished before it.
                if (result.ExecutableResult?.Exception is CancelRequestedException)
                {
                    break;
                }

                executedThreads.Add(thread);
            }

            _executed?.Invoke(this, new WorkflowExecutionEventArgs(workflow, executedThreads, workflowExecutionID));
            return result;
        }

        private static WorkflowThreadExecutionResult CheckStepsForValidLicense(WorkflowThreadExecutionResult result, IList<WorkflowThread> executionPath)
        {
            foreach (var thread in executionPath)
            {
                foreach (var step in thread.Steps)
                {
                    // The license check is skipped when executing remotely. Within a thread a
                    // later unlicensed step overwrites the failure built for an earlier one, and
                    // the scan stops after the first thread that leaves result.Result false.
                    if (!step.IsLicensedToExecute && !ServiceManager.IsExecutingRemotely)
                    {
                        var executionResult = new ExecutionResult(step);
                        executionResult.Fail(ResourceStringHelper.GetWorkflowResourceString("no.license.to.execute", step.Name));

                        result = new WorkflowThreadExecutionResult(executionResult, step);
                    }
                }

                if (!result.Result)
                {
                    break;
                }
            }

            return result;
        }

        private WorkflowThreadExecutionResult ExecuteThread(WorkflowThreadExecutionResult result,
            WorkflowThread currentThread)
        {
            // A thread that may not run, such as one suspended by a decision or failed through a
            // predecessor, has all its steps marked NotSelectedToExecute instead.
            if (CanExecuteThread(currentThread))
            {
                currentThread.ExecutionStatus = WorkflowThreadExecutionStatusType.Executing;
                result = ExecuteThreadSteps(result, currentThread);
            }
            else
            {
                MarkStepsNotSelectedForExecution(currentThread);
            }

            return result;
        }

        private WorkflowThreadExecutionResult ExecuteThreadSteps(WorkflowThreadExecutionResult result, WorkflowThread currentThread)
        {
            for (var i = 0; i < currentThread.Steps.Count; i++)
            {
                var currentStep = currentThread.Steps[i];

                // CheckForExecutionCancel returns true when no handler cancelled the step. A
                // cancelled step is skipped silently and the loop goes on with the next step.
                if (CheckForExecutionCancel(currentStep))
                {
                    // A step that doesn't need to run again reuses its last result, so an earlier
                    // failure still fails the thread.
                    var stepResult = currentStep.RequiresExecution
                        ? ExecuteCurrentStep(currentStep)
                        : currentStep.LastExecutionResult;

                    // Any result other than ExecutionResult.Success fails the thread, and the
                    // remaining steps are marked and not run.
                    if (stepResult != ExecutionResult.Success)
                    {
                        result = FailCurrentThread(currentStep, currentThread, i);
                        break;
                    }

                    // This is set after each successful step, so the thread reads Executed from
                    // its first success until a later failure changes it to StepFailed.
                    currentThread.ExecutionStatus = WorkflowThreadExecutionStatusType.Executed;
                    OnStepExecuted(currentStep);
                    // A decision result suspends the branches it didn't select here, before the
                    // loop in ExecuteThreads reaches those threads.
                    HandleDecisionPointResult(stepResult, currentThread, currentStep);

                    var shortName = ExecutionUtils.GetShortNameForExecutableFromExecutionResult(currentStep);
                    // Displayable warnings get the step's short name as a prefix. Both warning
                    // texts accumulate across steps on the shared result, one per line.
                    if (!string.IsNullOrWhiteSpace(stepResult.DisplayableWarningMessage))
                    {
                        result.ExecutableResult.DisplayableWarningMessage =
                            JoinMessageStrings(result.ExecutableResult.DisplayableWarningMessage,
                                $"{shortName}: {stepResult.DisplayableWarningMessage}");
                    }
                    result.ExecutableResult.WarningMessage = JoinMessageStrings(result.ExecutableResult.WarningMessage,
                            stepResult.WarningMessage);
                }
            }

            return result;
        }

        private static string JoinMessageStrings(params string[] messages)
        {
            // Blank or null parts are dropped before joining. For example, (null, "A: check")
            // gives "A: check", and (null, " ") gives null rather than an empty string.
            var joined = string.Join(Environment.NewLine, messages.Where(x => !string.IsNullOrWhiteSpace(x)));
            return joined == string.Empty ? null : joined;
        }
    
        private static WorkflowThreadExecutionResult FailCurrentThread(IExecutable currentStep, WorkflowThread currentThread, int currentIndex)
        {
            // The thread result is built from the step's LastExecutionResult. Fail also fails
            // every thread downstream of this one.
            var result = new WorkflowThreadExecutionResult(currentStep.LastExecutionResult, currentStep);

            currentThread.Fail(currentStep.LastExecutionResult);
            // Example: a failure at index 1 of four steps marks steps 2 and 3 PreviousStepFailed.
            for (var j = (currentIndex + 1); j < currentThread.Steps.Count; j++)
            {
                currentThread.Steps[j].ExecutionState = ExecutionState.PreviousStepFailed;
            }

            return result;
        }

        private bool CheckForExecutionCancel(IExecutable currentStep)
        {
            var canExecute = true;
            // Only steps of the executor's own workflow can be cancelled. Nested-workflow steps
            // always proceed, and so does any step when no handler is attached.
            if (currentStep.Workflow == _workflow && _executingStep != null)
            {
                var eventArgs = new CancelExecutableEventArgs(currentStep);
                _executingStep(this, eventArgs);
                canExecute = !eventArgs.Cancel;
            }

            return canExecute;
        }

        private ExecutionResult ExecuteCurrentStep(IExecutable currentStep)
        {
            ExecutionResult stepResult;
            // A step of a nested workflow is run through its own workflow, and its result is read
            // back from LastExecutionResult.
            if (currentStep.Workflow == _workflow)
            {
                stepResult = currentStep.Execute();
            }
            else
            {
                currentStep.Workflow.ExecuteStep(currentStep);
                stepResult = currentStep.LastExecutionResult;
            }

            return stepResult;
        }

        private void OnStepExecuted(IExecutable currentStep)
        {
            if (currentStep.Workflow == _workflow)
            {
                _executedStep?.Invoke(this, new ExecutableEventArgs(currentStep));
            }
        }

        private static void HandleDecisionPointResult(ExecutionResult stepResult, WorkflowThread currentThread, IExecutable currentStep)
        {
            var decisionPointResult = stepResult as DecisionPointExecutionResult;
            if (decisionPointResult != null)
            {
                SuspendFutureBranches(currentThread, decisionPointResult, currentStep as IDecisionPoint);
            }
        }

        private static void MarkStepsNotSelectedForExecution(WorkflowThread currentThread)
        {
            foreach (var step in currentThread.Steps)
            {
                step.ExecutionState = ExecutionState.NotSelectedToExecute;
            }
        }

        public IList<WorkflowThread> DetermineExecutionPath(IWorkflow workflow)
		{
			return DetermineExecutionPath(workflow, workflow.GetInitialSteps(), true);
		}

		public IList<WorkflowThread> DetermineExecutionPath(IWorkflow workflow, IExecutable[] steps, bool processToEnd)
		{
			var generator = new WorkflowPathGenerator(workflow);
			// Nested workflows among the start steps are replaced by their initial steps before
			// path generation. The returned list is read-only.
			var actualSteps = GetActualStepsFromExecutables(steps);
			var threads = generator.GeneratePath(actualSteps.ToArray(), processToEnd);
			return threads.AsReadOnly();
		}

		private static List<IExecutable> GetActualStepsFromExecutables(IExecutable[] steps)
		{
			var actualSteps = new List<IExecutable>();
			// Duplicates are dropped while first-seen order is kept. For example, [A, W, B], where
			// W starts with B and C, gives [A, B, C].
			foreach (var step in steps)
			{
				var workflow = step as IWorkflow;
				if (workflow != null)
				{
					foreach (var s in workflow.GetInitialSteps())
					{
						if (!actualSteps.Contains(s))
						{
							actualSteps.Add(s);
						}
					}
				}
				else
				{
					if (!actualSteps.Contains(step))
					{
						actualSteps.Add(step);
					}
				}
			}

			return actualSteps;
		}

		private static void SuspendFutureBranches(WorkflowThread currentThread, DecisionPointExecutionResult decisionPointResult, IDecisionPoint decisionPoint)
		{
			SuspendFutureBranches(currentThread, decisionPointResult, false, decisionPoint);
		}

		/// <summary>
		/// Called with a decision result, it examines only the direct subsequent threads: the one
		/// whose first step is a selected branch is kept and the others are suspended. Suspension
		/// recurses with forceNotExecute true and no result, so everything downstream of a rejected
		/// branch is suspended too.
		/// </summary>
		private static void SuspendFutureBranches(WorkflowThread currentThread, DecisionPointExecutionResult decisionPointResult, bool forceNotExecute, IDecisionPoint decisionPoint)
		{
			foreach (var subsequentThread in currentThread.SubsequentThreads)
			{
				var canResume = !forceNotExecute;

				//We have a decision result. Check to see if the option that it selects is one of the subsequent options for 
				//this thread. If so, then don't suspend it.
				if (decisionPointResult != null && subsequentThread.Steps.Count > 0)
				{
					// Example: a decision whose branches start threads at A and B selects A. A's
					// thread stays WaitingToExecute, while B's thread and its descendants become
					// NotSelectedToExecute.
					if (decisionPointResult.SelectedBranches.Any(t => subsequentThread.Steps[0] == t.Executable))
					{
						canResume = false;
					}
				}

				// A thread starting with a merge point is never suspended here, and the recursion
				// stops at it, because other incoming branches may still reach it.
				// CanExecuteThread decides its fate when its turn comes.
				if (canResume || forceNotExecute)
				{
					//Do not suspend thread with subsequent merge.
					if (subsequentThread.Steps.Count > 0 && subsequentThread.Steps[0] is IMergePoint)
					{ 
						canResume = false;
					}
					//Force no execute means that we have suspended this thread because it is a branch from a decision that selected 
					//a different branch. We need to suspend all of the subsequent steps in this branch as well, as we may have included some.
					else if (forceNotExecute)
					{
						canResume = true;
					}
					if (canResume)
					{
						subsequentThread.ExecutionStatus = WorkflowThreadExecutionStatusType.NotSelectedToExecute;
						SuspendFutureBranches(subsequentThread, null, true, decisionPoint);
					}
				}
			}
		}

		private static bool CanExecuteThread(WorkflowThread thread)
		{
			// Only threads still WaitingToExecute run, so suspended, failed or already executed
			// threads are skipped.
			var canExecuteThread = thread.ExecutionStatus == WorkflowThreadExecutionStatusType.WaitingToExecute;
			//If we have a merge point step, we need to make sure that this is ok to execute
			if (canExecuteThread && thread.Steps[0] is IMergePoint)
			{
				//If none of the threads that precede this have been executed, we can't execute this
				var managedCanExecute = thread.RequiredThreads.Any(t => t.ExecutionStatus == WorkflowThreadExecutionStatusType.Executed);
				// Example: a merge fed by two decision branches runs if either branch thread is
				// Executed. If both were suspended, the merge is suspended with everything after
				// it, and a merge with no required threads runs. Required threads not yet
				// processed in the path are still WaitingToExecute, so they count as not executed.
				if (!managedCanExecute && thread.RequiredThreads.Count > 0)
				{
					canExecuteThread = false;
					thread.ExecutionStatus = WorkflowThreadExecutionStatusType.NotSelectedToExecute;
					SuspendFutureBranches(thread, null, true, null);
				}
			}

			return canExecuteThread;
		}
	}
}
