/*
 * Runs an executable locally or submits it as a remote job. It also validates an executable,
 * requests result previews and confirms remote runs, reporting outcomes through the presentation
 * service when one is available. Local and remote requests both go through PerformExecute. It
 * takes an optional backup, shows a wait cursor and checks the executable's state, then either
 * submits a job or acquires an execution lock and starts asynchronous execution. Results arrive
 * later in AsyncExecutionComplete or ExecutablePreviewPrepared, which show errors or warnings and
 * then detach themselves from the executable. A static tool counter shared by all calls is reset
 * at the start of each run and filled by a recursive walk over workflow steps for the "Workflow
 * Executed" analytics event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Analytics;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Workflow;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Jobs;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Logging;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// Provides a utility library for executing executables
    /// </summary>
    public static class ExecutionUtils
    {
        /// <summary>
        /// Number of workflow steps found by ExecutableCounting, sent as "number_of_tools" with the
        /// analytics event. Being static, it is shared by every call and is set back to zero at the
        /// start of each PerformExecute.
        /// </summary>
        private static int _numberOfTools = 0;

        /// <summary>
        /// Validates the specified executable.
        /// </summary>
        /// <param name="executable">The executable.</param>
        public static void ValidateExecutable(IExecutable executable)
        {
            // A null executable is ignored and no message is shown.
            if (executable != null)
            {
                // Only the number of errors is used here: the individual errors are not displayed,
                // just a valid or invalid message naming the executable.
                IList<IValidationError> validationErrors = executable.Validate();
                if (validationErrors.Count > 0)
                {
                    // When no presentation service is available, neither outcome is reported and
                    // the method has no other effect.
                    if (ServiceManager.IsPresentationServiceAvailable)
                        ServiceManager.PresentationService.DisplayMessage(
                            ResourceStringHelper.GetUtilsResourceString("executable.is.invalid.message", executable.Name),
                            ResourceStringHelper.GetUtilsResourceString("executable.is.invalid.caption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (ServiceManager.IsPresentationServiceAvailable)
                        ServiceManager.PresentationService.DisplayMessage(
                            ResourceStringHelper.GetUtilsResourceString("executable.is.valid.message", executable.Name),
                            ResourceStringHelper.GetUtilsResourceString("executable.is.valid.caption"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Executes the specified executable locally.
        /// </summary>
        /// <param name="executable">The executable.</param>
        /// <param name="callback">The callback.</param>
        public static void ExecuteLocally(IExecutable executable, EventHandler<StateChangedEventArgs> callback)
        {
            // Null job information makes PerformExecute treat this as a local run, because
            // isSubmitJob is false.
            PerformExecute(executable, null);
        }

        /// <summary>
        /// Executes the specified executable remotely using the job submit information.
        /// </summary>
        /// <param name="executable">The executable.</param>
        /// <param name="jobSubmitInfo">The job submit information.</param>
        public static void ExecuteRemotely(IExecutable executable, JobSubmitInfo jobSubmitInfo)
        {
            // A job is submitted only when jobSubmitInfo is non-null and its SubmitJob flag is
            // true. Otherwise PerformExecute takes the local path, for example with the
            // JobSubmitFalse value returned by ConfirmRemoteExecution.
            PerformExecute(executable, jobSubmitInfo);
        }

        /// <summary>
        /// Executes the specified executable step locally.
        /// </summary>
        /// <param name="executable">The executable.</param>
        /// <param name="callback">The callback.</param>
        public static void ExecuteStepLocally(IExecutable executable, EventHandler<StateChangedEventArgs> callback)
        {
            // Takes the same local path as ExecuteLocally; nothing step-specific happens here.
            PerformExecute(executable, null);
        }

        /// <summary>
        /// Call PreviewResults on the specified executable
        /// </summary>
        /// <param name="executable">The executable.</param>
        public static void PreviewResults(IExecutable executable)
        {
            // A preview is requested only from a non-null executable that reports it can produce
            // intermediate results; in every other case nothing happens.
            if (executable != null && executable.CanProduceIntermediateResults())
            {
                // The handler is attached before the asynchronous call so the outcome is reported;
                // ExecutablePreviewPrepared clears it again once it has run.
                executable.AsynchronousPreviewPrepared = ExecutablePreviewPrepared;
                executable.PreviewResultsAsync();
            }
        }

        /// <summary>
        /// Confirms the remote execution.
        /// </summary>
        /// <param name="executable">The executable.</param>
        /// <param name="owner">The owner.</param>
        /// <returns></returns>
        public static JobSubmitInfo ConfirmRemoteExecution(IExecutable executable, Form owner)
        {
            // Stays null in console mode, so no dialog is shown and the caller receives null.
            JobSubmitInfo jobSubmitInfo = null;
            if (!ServiceManager.IsConsoleMode)
            {
                // When the job management service refuses the executable, the user is told why and
                // JobSubmitFalse is returned without showing the confirmation dialog.
                if (!ServiceManager.JobManagementService.CanExecuteRemotely(executable))
                {
                    ShowExecutableCannotExecuteRemotelyMessage(executable, owner);
                    jobSubmitInfo = JobSubmitInfo.JobSubmitFalse;
                }
                else
                {
                    // The dialog's answer becomes the job information whose SubmitJob flag and
                    // JobPriority are later read by PerformExecute and SubmitJob.
                    jobSubmitInfo = ServiceManager.PresentationService.DisplayJobSubmitConfirmation(executable, owner);
                }
            }

            return jobSubmitInfo;
        }

        #region private methods

        /// <summary>
        /// Shared path for local and remote runs. The order is: reset the counter, take an optional
        /// backup, set the wait cursor, run the requires-execution check (submissions only) and the
        /// busy check. Then it either submits a job or acquires a lock and executes asynchronously.
        /// </summary>
        private static void PerformExecute(IExecutable executable, JobSubmitInfo jobSubmitInfo)
        {
            // Reset even when the executable is null, so the count always reflects only the
            // current run.
            _numberOfTools = 0;

            if (executable != null)
            {
                // A run counts as a remote submission only when job information exists and asks
                // for submission.
                bool isSubmitJob = jobSubmitInfo != null && jobSubmitInfo.SubmitJob;

                // The backup is taken before any of the checks below, so it happens even when a
                // later check stops the run.
                if (ServiceManager.ObjectBrowserService.AutoBackupOnExecution)
                    ServiceManager.ObjectBrowserService.SaveProjectBackup(executable.Repository);

                // The previous cursor is kept so the finally block below can put it back.
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // Only submissions are rejected for not requiring execution; local runs skip this
                // check.
                if (isSubmitJob && !CheckForRequiresExecution(executable))
                {
                    return;
                }

                // Applies to both local and remote runs; in console mode this check always passes.
                if (!CheckForExecutableIsLocked(executable))
                {
                    return;
                }

                try
                {
                    // Local runs of non-workflow executables are marked OutOfDate before running;
                    // workflows and job submissions keep their current status.
                    if (!isSubmitJob && !(executable is IWorkflow))
                        executable.Status = ObjectStatusType.OutOfDate;

                    if (isSubmitJob)
                    {
                        // The remote checks run in a fixed order: licence, remote capability, then
                        // validation. The first one that fails shows its message and returns
                        // before any job is created.
                        if (!executable.IsLicensedToExecute)
                        {
                            ShowExecutableFailedLicenseMessage(executable);
                            return;
                        }

                        if (!executable.CanExecuteRemotely())
                        {
                            // No owner form is available here, so the message is shown without
                            // one.
                            ShowExecutableCannotExecuteRemotelyMessage(executable, owner: null);
                            return;
                        }

                        if (executable.Validate().Count > 0)
                        {
                            ShowExecutableFailedValidationMessage(executable);
                            return;
                        }

                        SubmitJob(executable, jobSubmitInfo);
                        // Evaluated after SubmitJob returns. The run is counted when the
                        // executable still requires execution or its last recorded result is a
                        // failure.
                        if (executable.RequiresExecution || (executable.LastExecutionResult != null && !executable.LastExecutionResult.Result))
                        {
                            ExecutableCounting(executable);
                            AnalyticsServiceHelper.Track("Workflow Executed", new Dictionary<string, object> { { "number_of_tools", _numberOfTools } });
                        }
                    }
                    else if (ServiceManager.ObjectBrowserService.CanExecute(executable))
                    {
                        // A null lock means none could be obtained; the user is told so and the
                        // object is not executed.
                        IExecutionLock executionLock = ServiceManager.ObjectBrowserService.GetExecutionLock(executable);
                        if (executionLock != null)
                        {
                            // Captured before DoExecuteObject starts the run, so it reflects the
                            // state before execution, unlike the remote path, which reads the same
                            // condition after SubmitJob.
                            bool requiresExecution = executable.RequiresExecution || (executable.LastExecutionResult != null && !executable.LastExecutionResult.Result);
                            DoExecuteObject(executable, executionLock);
                            if (requiresExecution)
                            {
                                // Example: a workflow with three visible steps, one of which is a
                                // workflow with two visible steps, gives _numberOfTools = 3 + 2 =
                                // 5.
                                ExecutableCounting(executable);
                                AnalyticsServiceHelper.Track("Workflow Executed", new Dictionary<string, object> { { "number_of_tools", _numberOfTools } });
                            }
                        }
                        else
                        {
                            ShowNoExecutionLockAvailableMessage(executable);
                        }
                    }
                    else
                    {
                        ShowCannotExecuteMessage(executable);
                    }
                }
                finally
                {
                    // Restores the cursor saved above on every exit from the try block, including
                    // the early returns and any exception.
                    Cursor.Current = oldCursor;
                }


            }
        }

        /// <summary>
        /// Adds one to _numberOfTools for each step of a workflow whose steps are not hidden, then
        /// recurses into that step, so the steps of nested workflows are counted as well. The
        /// top-level executable itself is never counted, and non-workflows add nothing. Example: a
        /// workflow with steps A and B, where B is a workflow with steps C and D, adds A, B, C and
        /// D, giving 4.
        /// </summary>
        private static void ExecutableCounting(IExecutable executable)
        {
            if (executable is IWorkflow)
            {
                var workflow = executable as IWorkflow;
                if (workflow != null && !workflow.AreStepsHidden)
                    foreach (IExecutable ie in workflow.Steps)
                    {
                        IExecutable exe = ie as IExecutable;
                        _numberOfTools++;
                        ExecutableCounting(exe);
                    }
            }
        }

        /// <summary>
        /// The message text depends on whether the executable is a workflow; owner may be null, as
        /// it is when called from PerformExecute.
        /// </summary>
        private static void ShowExecutableCannotExecuteRemotelyMessage(IExecutable executable, Form owner)
        {
            if (ServiceManager.IsPresentationServiceAvailable)
            {
                // The displayed name comes from GetShortNameForExecutableFromExecutionResult, so
                // it is relative to the repository root when the executable is in a repository.
                string executableName = GetShortNameForExecutableFromExecutionResult(executable);

                if (executable is IWorkflow)
                {
                    ServiceManager.PresentationService.DisplayMessage(owner,
                        ResourceStringHelper.GetUtilsResourceString("workflow.cannot.execute.remotely.message", executableName),
                        ResourceStringHelper.GetUtilsResourceString("workflow.cannot.execute.remotely.caption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    ServiceManager.PresentationService.DisplayMessage(owner,
                        ResourceStringHelper.GetUtilsResourceString("executable.cannot.execute.remotely.message", executableName),
                        ResourceStringHelper.GetUtilsResourceString("executable.cannot.execute.remotely.caption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private static bool CheckForRequiresExecution(IExecutable executable)
        {
            // Blocks only when the executable does not require execution and the application is
            // not in console mode; in console mode it always returns true. The presentation
            // service is used here without first checking that it is available.
            if (!executable.RequiresExecution && !ServiceManager.IsConsoleMode)
            {
                ResourceString message = ResourceStringHelper.GetUtilsResourceString("executable.does.not.require.execution.message", executable.DisplayCaption);
                ResourceString questionTitle = ResourceStringHelper.GetUtilsResourceString("executable.does.not.require.execution.caption");

                ServiceManager.PresentationService.DisplayMessage(message, questionTitle, MessageBoxButtons.OK,
                                                                 MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private static bool CheckForExecutableIsLocked(IExecutable executable)
        {
            // Returns false only for a busy executable outside console mode, after showing the
            // locked-object warning; in console mode a busy executable still passes.
            if (executable.IsBusy() && !ServiceManager.IsConsoleMode)
            {
                ResourceString message = ResourceStringHelper.GetUtilsResourceString("cannot.execute.locked.object.message", executable.DisplayCaption);
                ResourceString caption = ResourceStringHelper.GetUtilsResourceString("cannot.execute.locked.object.caption");

                ServiceManager.PresentationService.DisplayMessage(message, caption, MessageBoxButtons.OK,
                                                                        MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private static void DoExecuteObject(IExecutable executedObject, IExecutionLock executionLock)
        {
            // The shared cancellation state on ExecutableBase is reset before the new run starts.
            ExecutableBase.ResetExecutionCancel();
            executedObject.ExecutionLock = executionLock;
            // The completion handler must be attached before ExecuteAsync so the outcome is
            // reported; AsyncExecutionComplete detaches it again.
            executedObject.AsynchronousExecutionComplete = AsyncExecutionComplete;
            executedObject.ExecuteAsync();
        }

        /// <summary>
        /// Reports the outcome of an asynchronous run. A failed validation shows the validation
        /// message, and any other failure shows the error text. A warning is shown only when no
        /// error message was displayed.
        /// </summary>
        private static void AsyncExecutionComplete(object sender, ExecuteCompleteEventArgs e)
        {
            ExecutionResult result = e.ExecutionResult;
            bool errorMsgShowed = false;
            // When ExecutableInfo or its object is missing, executable is null, the error branch
            // is skipped and only the warning check below runs.
            IExecutable executable = result.ExecutableInfo?.Object as IExecutable;
            if (executable != null)
            {
                // An unloaded executable gets no error message, but its handler is still cleared
                // below.
                if (!executable.IsUnloaded)
                {
                    if (!result.Result)
                    {
                        if (result.FailedValidation)
                        {
                            // This path does not set errorMsgShowed, so a warning can still follow
                            // a validation failure message.
                            ShowExecutableFailedValidationMessage(result.ExecutableInfo.Object as IExecutable);
                        }
                        else
                        {
                            if (ServiceManager.IsPresentationServiceAvailable)
                            {
                                string shortName = GetShortNameForExecutableFromExecutionResult(executable);

                                ResourceString msg = ResourceStringHelper.GetUtilsResourceString("execution.error.message", shortName,
                                                                                                result.DisplayableErrorMessage);
                                // The error text is inserted with its carriage return and newline
                                // characters left unconverted.
                                msg.ConvertCarriageReturnNewlineCharacters = false;

                                ServiceManager.PresentationService.DisplayMessage(msg,
                                                 ResourceStringHelper.GetUtilsResourceString("execution.error.caption"),
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                errorMsgShowed = true;
                            }
                        }
                    }
                }

                // Cleared on every completion for a found executable, whether it succeeded, failed
                // or was unloaded; DoExecuteObject attaches it again for the next run.
                executable.AsynchronousExecutionComplete = null;
            }

            // Example: a failed run whose error message was shown skips this block. A successful
            // run with a non-blank warning shows it as an information message.
            if (!errorMsgShowed)
            {
                if (ServiceManager.IsPresentationServiceAvailable
                    && !string.IsNullOrWhiteSpace(result.DisplayableWarningMessage))
                {
                    ServiceManager.PresentationService.DisplayMessage(
                        ResourceStringHelper.GetUtilsResourceString("execution.warning.message",
                                                                    result.DisplayableWarningMessage),
                        ResourceStringHelper.GetUtilsResourceString("execution.warning.caption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Handles a finished preview with the same error reporting as AsyncExecutionComplete. It
        /// differs in three ways: it does not check IsUnloaded, it never shows warnings, and it
        /// clears the preview handler instead of the execution handler.
        /// </summary>
        private static void ExecutablePreviewPrepared(object sender, ExecuteCompleteEventArgs e)
        {
            ExecutionResult result = e.ExecutionResult;
            // When the result carries no executable information, nothing is shown and the handler
            // is not cleared.
            if (result.ExecutableInfo != null)
            {
                var executable = result.ExecutableInfo.Object as IExecutable;
                // For a failed non-validation error, executable is passed to
                // GetShortNameForExecutableFromExecutionResult, which reads its members directly.
                if (!result.Result)
                {
                    if (result.FailedValidation)
                    {
                        ShowExecutableFailedValidationMessage(result.ExecutableInfo.Object as IExecutable);
                    }
                    else
                    {
                        if (ServiceManager.IsPresentationServiceAvailable)
                        {
                            string shortName = GetShortNameForExecutableFromExecutionResult(executable);

                            ResourceString msg = ResourceStringHelper.GetUtilsResourceString("execution.error.message", shortName, result.DisplayableErrorMessage);
                            msg.ConvertCarriageReturnNewlineCharacters = false;

                            ServiceManager.PresentationService.DisplayMessage(
                                msg,
                                ResourceStringHelper.GetUtilsResourceString("execution.error.caption"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

				// The handler is removed only when the result's object is an IExecutable.
				if (executable != null)
				{
					executable.AsynchronousPreviewPrepared = null;
				}
			}
        }

        private static void ShowCannotExecuteMessage(IExecutable executedObject)
        {
            if (ServiceManager.IsPresentationServiceAvailable)
            {
                // The message is owned by the form that displays this executable in the MDI
                // display manager.
                Form ownerForm = ServiceManager.PresentationService.MdiDisplayManager.GetDisplayForm(executedObject);
                ServiceManager.PresentationService.DisplayMessage(ownerForm,
                                                 ResourceStringHelper.GetUtilsResourceString(
                                                     "executable.cannot.execute.message"),
                                                 ResourceStringHelper.GetUtilsResourceString(
                                                     "executable.cannot.execute.caption"),
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private static void ShowNoExecutionLockAvailableMessage(IExecutable executedObject)
        {
            if (ServiceManager.IsPresentationServiceAvailable)
            {
                // The owner form is looked up the same way as in ShowCannotExecuteMessage, and the
                // message names the executable by its short name.
                Form ownerForm = ServiceManager.PresentationService.MdiDisplayManager.GetDisplayForm(executedObject);
                string shortName = GetShortNameForExecutableFromExecutionResult(executedObject);

                ServiceManager.PresentationService.DisplayMessage(ownerForm,
                                                 ResourceStringHelper.GetUtilsResourceString(
                                                     "executable.failed.to.get.execution.lock.message", shortName),
                                                 ResourceStringHelper.GetUtilsResourceString(
                                                     "executable.failed.to.get.execution.lock.caption"),
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private static void ShowExecutableFailedLicenseMessage(IExecutable executedObject)
        {
            if (ServiceManager.IsPresentationServiceAvailable)
            {
                // Workflows get a generic message without a name; other executables are named by
                // their short name.
                if (executedObject is IWorkflow)
                {
                    ServiceManager.PresentationService.DisplayMessage(
                        ResourceStringHelper.GetUtilsResourceString("workflow.failed.license.check.message"),
                        ResourceStringHelper.GetUtilsResourceString("workflow.failed.license.check.caption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    string shortName = GetShortNameForExecutableFromExecutionResult(executedObject);

                    ServiceManager.PresentationService.DisplayMessage(
                        ResourceStringHelper.GetUtilsResourceString("executable.failed.license.check.message", shortName),
                        ResourceStringHelper.GetUtilsResourceString("executable.failed.license.check.caption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private static void ShowExecutableFailedValidationMessage(IExecutable executedObject)
        {
            if (ServiceManager.IsPresentationServiceAvailable)
            {
                // Same split as the licence message: workflows get a message without a name, other
                // executables are named.
                if (executedObject is IWorkflow)
                {
                    ServiceManager.PresentationService.DisplayMessage(
                        ResourceStringHelper.GetUtilsResourceString("workflow.failed.validation.message"),
                        ResourceStringHelper.GetUtilsResourceString("workflow.failed.validation.caption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    string shortName = GetShortNameForExecutableFromExecutionResult(executedObject);

                    ServiceManager.PresentationService.DisplayMessage(
                        ResourceStringHelper.GetUtilsResourceString("executable.failed.validation.message", shortName),
                        ResourceStringHelper.GetUtilsResourceString("executable.failed.validation.caption"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// This is similar to the way we build the display name in the object explorer in PhoenixUI and reflects the changes
        /// made to the PhoenixUI WorkflowNode.GetObjectText method previously.
        /// </summary>
        /// <param name="executedObject"></param>
        /// <returns></returns>
        public static string GetShortNameForExecutableFromExecutionResult(IExecutable executedObject)
        {
            // Starts from the executable's own caption. When the last result carries an executable
            // object, that object's caption is used instead.
            ExecutionResult result = executedObject.LastExecutionResult;
            string name = executedObject.FullDisplayCaption;
            if (result != null)
            {
                //When clicking Execute from the Workflow Definition editor, execute on a clone of the Workflow, so change the display name
                //to the actually executed clone to avoid displaying "Clone of ..." in the caption.  Must use info from the executable in the
                //ExecutableInfo as this may actually be a completely different executable than the on the executedObject
                if (result.ExecutableInfo?.Object != null)
                {
                    name = result.ExecutableInfo.Object.FullDisplayCaption;
                }
            }

            // For an executable in a repository, the name is replaced by its own caption with the
            // root caption and one separator character removed. This overrides the result-based
            // name above. Example: root "Project" (7 characters) and caption "Project.Flow1" give
            // Substring(8) = "Flow1". If the caption is shorter than the root caption plus one,
            // Substring throws ArgumentOutOfRangeException.
            if (executedObject.InRepository)
            {
                IObject rootObject = executedObject.Repository.RootObject;
                name = executedObject.FullDisplayCaption.Substring(rootObject.FullDisplayCaption.Length + 1);
            }

            return name;
        }

        /// <summary>
        /// Does nothing when the job management service is unavailable or CreateJob returns null.
        /// </summary>
        private static void SubmitJob(IExecutable executable, JobSubmitInfo jobSubmitInfo)
        {
            if (ServiceManager.IsJobManagementServiceAvailable)
            {
                IJob job = ServiceManager.JobManagementService.CreateJob(executable);

                if (job != null)
                {
                    // The priority chosen in the confirmation dialog is copied onto the job before
                    // it is submitted.
                    job.Priority = jobSubmitInfo.JobPriority;

                    IJobQueueSubmitResult result = ServiceManager.JobManagementService.SubmitJob(job);

                    // A null submit result marks the executable as Executing, removes the job from
                    // the root object's waiting jobs and saves the project, without any message.
                    if (result == null)
                    {
                        executable.ExecutionState = Objects.Executable.ExecutionState.Executing;
                        executable.Repository.RootObject.RemoveWaitingJob(job);
                        ServiceManager.ObjectBrowserService.SaveProject(executable.Repository);
                    }
                    else if (result.Successful)
                    {
                        // A successful submit is logged and confirmed to the user; the
                        // executable's state and the waiting jobs are left unchanged.
                        LogJobSubmitSuccess(result);

                        if (ServiceManager.IsPresentationServiceAvailable)
                        {
                            ServiceManager.PresentationService.DisplayMessage(
                                ResourceStringHelper.GetUtilsResourceString("submit.successful",
                                                                            executable.DisplayCaption),
                                ResourceStringHelper.GetUtilsResourceString("submit.successful.caption"));
                        }
                    }
                    else
                    {
                        // A failed submit puts the executable back to Ready, removes the waiting
                        // job, saves the project and logs the failure. It then shows the submit
                        // error message when a presentation service exists.
                        executable.ExecutionState = Objects.Executable.ExecutionState.Ready;
                        executable.Repository.RootObject.RemoveWaitingJob(job);
                        ServiceManager.ObjectBrowserService.SaveProject(executable.Repository);
                        LogFailure(result);

                        if (ServiceManager.IsPresentationServiceAvailable)
                        {
                            ServiceManager.PresentationService.DisplayMessage(result.SubmitErrorMessage,
                                                                       ResourceString.FromLiteral("Job Submit Failed"),
                                                                       MessageBoxButtons.OK,
                                                                       MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        private static void LogJobSubmitSuccess(IJobQueueSubmitResult result)
        {
            if (result != null)
            {
                // Logs the submitted job's id, then the submit location and result type.
                LoggingServiceProxy.Info("Job submit succeeded: " + result.SubmittedJob.Id);
                LoggingServiceProxy.Error("Submit Location: " + result.SubmitLocation);
                LoggingServiceProxy.Error("Submit Result: " + result.SubmitResultType);
            }
        }

        private static void LogFailure(IJobQueueSubmitResult result)
        {
            if (result != null)
            {
                // Logs the error message, the location and the result type, followed by the
                // exception's message, source and stack trace when an exception was recorded.
                LoggingServiceProxy.Error("Job submit failed: " + result.SubmitErrorMessage);
                LoggingServiceProxy.Error("Submit Location: " + result.SubmitLocation);
                LoggingServiceProxy.Error("Submit Result: " + result.SubmitResultType);

                if (result.SubmitException != null)
                {
                    LoggingServiceProxy.Error("Submit Exception: " + result.SubmitException.Message + "\n" +
                                              result.SubmitException.Source + "\n" + result.SubmitException.StackTrace);
                }
            }
        }

        #endregion
    }
}
