/*
 * Runs an executable object through its whole execution life cycle, clears what a run produced,
 * and keeps the object's parameters and results in step with the groups of the workflow that
 * contains it. Execute pushes pending text edits, then either runs the object here or, inside a
 * non-executing workflow, hands it to Workflow.ExecuteStep. A local run snapshots StateManager,
 * marks the object Executing, validates, checks the licence, clears results, calls PerformExecute
 * and records the result, an audit entry and the final ExecutionState. On exit it restores the
 * snapshot, closes the log viewer and releases the execution lock. CreateTemplate builds a
 * non-executable copy, and the workflow helpers match or create groups by caption.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Jobs;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.Common.Html;
using Galrilin.Phoenix.Core.Objects.Common.Text;
using Galrilin.Phoenix.Core.Objects.Executable.Auditing;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
	/// <summary>
	/// Base class for all executable objects
	/// </summary>
	public abstract partial class ExecutableBase : ObjectBase, IExecutable
	{
		#region Private Fields
		
		/// <summary>
		/// Lock to use to ensure multithreaded access is handled asynchronus
		/// </summary>
		[NonSerialized] private readonly object _asynchronousLock = new object();

		[NonSerialized] private string _resultFilter = string.Empty;

        private bool determinePredefinedMappingsEnabled = true;

        private StringBuilder _executableToolsBuilder = new StringBuilder();

		#endregion

		#region Public Events

		/// <summary>
		/// The field: target puts NonSerialized on each event's backing delegate field. Subscribers
		/// are therefore left out when the object is serialized, and handlers must be attached
		/// again after deserialization.
		/// </summary>
		[field: NonSerialized]
		private event ExecuteCompleteHandler _executeComplete;
		[field: NonSerialized]
		private event ExecuteCompleteHandler _partialExecutionComplete;

		[field: NonSerialized]
		private event EventHandler _validationComplete;

		[field: NonSerialized]
		private event EventHandler _executeBeginning;

		[field: NonSerialized]
		private event EventHandler _resultsChanged;

		[field: NonSerialized]
		private event EventHandler _resultListChanged;

		[field: NonSerialized]
		private event EventHandler _addedToWorkflow;

		[field: NonSerialized]
		private event EventHandler<ParameterEventArgs> _selectedParameterChanged;

		[field: NonSerialized]
		private event EventHandler<ResultEventArgs> _selectedResultChanged;

	    [field: NonSerialized]
		private event ObjectEventHandler _removedFromWorkflow;

		[field: NonSerialized]
		private event EventHandler _resultFilterChanged;

		[field: NonSerialized]
		public event EventHandler RequestShowResultsPanel;

        /// <summary>
        /// Keys are upper bounds in seconds, each paired with a duration label. For example, 300 is
        /// 5 minutes and is labelled "1 min to 5 min". The key 0 carries the label for anything
        /// over 24 hours.
        /// </summary>
        private readonly Dictionary<int, string> _timingDictionary = new Dictionary<int, string>()
            {
                {60, "less than 1 min"},
                {300, "1 min to 5 min"},
                {900, "5 min to 15 min"},
                {1800, "15 min to 30 min"},
                {3600, "30 min to 1 hr"},
                {7200, "1 hr to 2 hrs"},
                {14400, "2 hrs to 4 hrs"},
                {86400, "4 hrs to 24 hrs"},
                {0, "greater than 24 hrs"}
            };

        #endregion

		#region Constructors

        /// <summary>
        /// Runs once for the type, before any instance is created. It sets up the lock shared by
        /// all instances for cancelling execution and loads the template prefix from the executable
        /// resource strings.
        /// </summary>
        static ExecutableBase()
        {
            _cancelExecutionLock = new object();
            _templatePrefix = ResourceStringHelper.GetExecutableResourceString("template.prefix");
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="ExecutableBase" /> class.
		/// </summary>
		protected ExecutableBase()
		{
			// The deserialization constructor does not call Initialize. Only these two
			// constructors do.
			Initialize();
		}

        /// <summary>
        /// Object ID constructor - always calls basic (not store) constructor, as well
        /// </summary>
        protected ExecutableBase(Guid id)
            : base(id)
        {
            Initialize();
        }

        /// <summary>
        /// Restores state from serialized data. In place of Initialize it calls
        /// DeserializeLegacyExecutableStatus to read the older execution status format.
        /// </summary>
        protected ExecutableBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            DeserializeLegacyExecutableStatus(info);
        }

		#endregion

		#region Public Properties

		/// <summary>
		/// Compares by reference, so assigning the same instance again raises no event. Assigning
		/// null after a non-null value does raise _selectedParameterChanged, with null as the
		/// argument.
		/// </summary>
		public IParameter SelectedParameter
		{
			get { return _selectedParameter; }
			set
			{
				if (!ReferenceEquals(_selectedParameter, value))
				{
					_selectedParameter = value;
					_selectedParameterChanged?.Invoke(this, new ParameterEventArgs(_selectedParameter));
				}
			}
		}

		/// <summary>
		/// Only the result's Guid is stored. The getter looks it up through GetResult each time, so
		/// it reads null once that result is gone. Setting null clears the id without raising
		/// _selectedResultChanged. Setting a result with the current id does nothing.
		/// </summary>
		public IResult SelectedResult
		{
			get { return GetResult(_selectedResultId); }
			set
			{
				if (value == null)
				{
					_selectedResultId = Guid.Empty;
				}
				else if (value.Id.Id != _selectedResultId)
				{
					_selectedResultId = value.Id.Id;
					_selectedResultChanged?.Invoke(this, new ResultEventArgs(value));
				}
			}
		}

        /// <summary>
        /// Built lazily on first access. Building it subscribes to the diagram's ModifiedChanged
        /// and marks this object Modified, so the freshly built diagram counts as an unsaved
        /// change.
        /// </summary>
        public virtual DiagramInformation DiagramInformation
        {
            get
            {
                if (diagramInformation == null)
                {
                    var builder = new DiagramBuilder();
                    diagramInformation = builder.BuildDiagramInformationForObject(this);
                    diagramInformation.ModifiedChanged += DiagramInformationModifiedChanged;
                    Modified = true;
                }
                return diagramInformation;
            }
        }

        /// <summary>
        /// Sets the field to null, so the next read of DiagramInformation builds a new diagram.
        /// </summary>
        protected void ResetDiagramInformation()
        {
            diagramInformation = null;
        }

        public bool IsExecuting
        {
            // ExecutionState is a set of flags, for example Executed | ExecutionComplete, so this
            // tests for the Executing flag rather than comparing for equality.
            get { return executableState.ContainsFlag(ExecutionState.Executing); }
        }

        public bool IsInitialWorkflowStep
        {
            // The workflow checks run only when the object belongs to a workflow. A standalone
            // executable reports false for both this and IsLeafWorkflowStep.
            get { return IsPartOfWorkflow && DetermineIsInitialWorkflowStep(); }
        }

        public bool IsLeafWorkflowStep
        {
            get { return IsPartOfWorkflow && DetermineIsLeafWorkflowStep(); }
        }

		#endregion

        #region Life Cyle Support

        /// <summary>
        /// The object itself is saved first. The owning workflow is then saved only when it has
        /// changes and is not new. Internal sources are checked last.
        /// </summary>
        public override void Save()
        {
            base.Save();
            if ((IsPartOfWorkflow) && (Workflow.Modified) && (!Workflow.IsNew))
            {
                Workflow.Save();
            }

            CheckInternalSourcesForSave();
        }

        protected override void PerformCopyComplete(IObject sourceObject)
        {
            base.PerformCopyComplete(sourceObject);
            var executable = sourceObject as ExecutableBase;
            if (executable != null)
            {
                // When the copy is made from a template, it inherits the template's own source id.
                // A copy of a template therefore points at the executable the template came from,
                // not at the template.
                SourceExecutableId = executable.isTemplate ? executable.sourceExecutableId : executable.GetObjectIdentifier();
            }
            // The copy starts with no workflow step links and a reset execution state, so it is
            // not wired into the source's workflow position or its run history.
            prerequisiteStepIds.Clear();
            subsequentStepIds.Clear();
            ResetExecutionStateAfterCopy();
        }

	    #endregion


        #region Public Methods

        /// <summary>
        /// Called first in Execute so that edits still buffered in text objects reach them before
        /// validation and execution. Only parameters that are TextObjectParameter with a TextObject
        /// as InputObject are flushed. Anything else becomes null and is filtered out.
        /// </summary>
        private void flushPendingChanges()
        {
            foreach (var parameterGroup in ParameterGroups)
            {
                foreach (
                    var textObjectParameter in
                        parameterGroup.Select(param => param as TextObjectParameter)
                            .Select(textObjectParameter => textObjectParameter != null ? textObjectParameter.InputObject as TextObject : null)
                            .Where(textObject => textObject != null))
                {
                    textObjectParameter.Flush();
                }
            }
        }

        /// <summary>
        /// Default preview: returns null unless CanProduceIntermediateResults is overridden to
        /// return true. Otherwise it notifies the object browser, posts a status message and
        /// returns an ownerless result with ValidationResults set to null.
        /// </summary>
        public virtual ExecutionResult PreviewResults()
        {
            if (!CanProduceIntermediateResults())
            {
                return null;
            }

            ServiceManager.ObjectBrowserService.NotifyExecutablePreviewPrepared(this);
            //Indicate to the user that this executable doesn't have any specific intermediate
            //results to preview
            UIUtils.PostMainApplicationStatusMessage(ResourceString.FromLiteral("Executable object did not provide intermediate results"));
            return new ExecutionResult(null) { ValidationResults = null };
        }

        /// <summary>
        /// Executes the current executable object
        /// </summary>
        /// <returns>the result of the execution</returns>
        public ExecutionResult Execute()
        {
            // Templates are only sources for copies. Executing one throws a LocalizableException.
            if (isTemplate)
            {
                throw new LocalizableException(ResourceStringHelper.GetExecutableResourceString("cannot.execute.template"));
            }

            // While the repository root is unloading, the shared Success result is returned
            // without any execution work.
            if (Repository != null && Repository.RootObject.IsUnloading)
                return ExecutionResult.Success;

            ExecutionResult result;



            try
            {
                flushPendingChanges();

                // The object runs here when it is standalone, or when its workflow is already
                // executing, which is the case when the workflow itself drives this step.
                // Otherwise control goes to the else branch, which asks the workflow to run the
                // step and falls back to lastExecutionResult when ExecuteStep returns null.
                if (Workflow == null || ((Workflow != null) && (Workflow.IsExecuting)))
                {
                    #region Check to see if execution can proceed

                    // Cached result reuse. With the base properties, a null lastExecutionResult
                    // makes HasExecuted false and so RequiresExecution true. This early return
                    // therefore only hands back a successful earlier result whose
                    // ValidationResults are null and whose Status is not OutOfDate.
                    if (!RequiresCompleteExecution)
                    {
                        // If a result has already been generated, we can just return that without
                        // going through the execution process.
                        if (lastExecutionResult == null || lastExecutionResult.Result)
                        {
                            return lastExecutionResult;
                        }
                    }

                    // failExecution decides the final ExecutionState. requiresValidation becomes
                    // true when Validate returns null or an empty list. It starts as true so that
                    // the finally block behaves correctly if an exception occurs before
                    // validation.
                    var failExecution = false;
                    var requiresValidation = true;

                    #endregion

                    // Snapshot of the object state, restored in the finally block so that
                    // temporary state changes made during the run are undone.
                    List<ObjectState> objectStateToReplace = StateManager.Copy();
                    ExecutionState = ExecutionState.Executing;

                    try
                    {
                        // Handlers of the beginning event may unload the object. The IsUnloaded
                        // check that follows returns null in that case, and both finally blocks
                        // still run.
                        _executeBeginning?.Invoke(this, EventArgs.Empty);

                        if (IsUnloaded)
                            return null;

                        ServiceManager.ObjectBrowserService.NotifyExecutableExecutionStarted(this);
                        var validationResults = Validate();
                        requiresValidation = (validationResults == null || validationResults.Count == 0);
                        // Execution continues when validation passed, or despite failed validation
                        // when RunWithFailedValidation is set.
                        if (requiresValidation || RunWithFailedValidation)
                        {
                            #region Run the object

                            // Each run works on a Clone of the result an override supplies, cast
                            // with as. A Clone of another type would yield null here.
                            ExecutionResult executionResult = (GetSuccessfulExecutionResult()).Clone() as ExecutionResult;
                            // Without a licence, the run is skipped. The block below still records
                            // the failed result, an audit entry and the timestamps.
                            if (!IsLicensedToExecute)
                            {
                                if (executionResult != null)
                                {
                                    executionResult.Fail(ResourceStringHelper.GetExecutableResourceString("no.license.to.execute"));
                                }

                                failExecution = true;
                            }

                            if (!failExecution)
                            {
                                try
                                {
                                    ServiceManager.ObjectBrowserService.GetRepositoryForObject(this);
                                    // CheckForCancel runs between the costly steps. Any exception
                                    // from it or from the steps lands in the catch below and marks
                                    // the run as failed.
                                    CheckForCancel();

                                    // Clear the existing results only if this isn't a RPS-launched execution
                                    if (!IsDirectRpsExecution)
                                        ClearResults();

                                    IExecutable executable = this;
                                    // Workflows and runs without a data service leave the input
                                    // worksheets loaded. Other executables unload them before
                                    // running.
                                    if (!(executable is IWorkflow) && ServiceManager.IsDataServiceAvailable)
                                    {
                                        ServiceManager.DataService.UnloadWorksheets(GetInputWorksheets());
                                    }
                                    CheckForCancel();

                                    executable = this;
                                    // Running under remote execution is allowed only for workflows
                                    // or for objects whose CanExecuteRemotely returns true.
                                    // Otherwise the result fails with the cannot.execute.on.jms
                                    // message.
                                    if (executable is IWorkflow || !ServiceManager.IsExecutingRemotely || CanExecuteRemotely())
                                    {

                                        ShowLogViewer();

                                        PostStateMessage(ResourceStringHelper.GetExecutableResourceString("executing.status.message", Name));

                                        // PerformExecute does the object's actual work and writes
                                        // its outcome into executionResult.
                                        PerformExecute(executionResult);


                                        if (IsUnloaded)
                                            return null;

                                        // Reached only when PerformExecute returned without an
                                        // exception and the object was not unloaded.
                                        OnExecutionSuccess();
                                    }
                                    else
                                    {
                                        executionResult.Fail(ResourceStringHelper.GetExecutableResourceString("cannot.execute.on.jms"));
                                        failExecution = true;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The exception's message becomes the failure text of the
                                    // result. Both the exception and its stack trace are logged.
                                    PostStateMessage(ResourceStringHelper.GetExecutableResourceString("execution.failed.status.message", Name));

                                    executionResult.Fail(ResourceString.FromLiteral(ex.Message), ex);

                                    LoggingServiceProxy.Error("Exception executing " + FullName, ex);
                                    LoggingServiceProxy.Error("Exception executing " + ex.StackTrace, null);

                                    failExecution = true;
                                }
                                // Runs after both success and failure of the attempt, but not
                                // after a licence failure. The status is set and dependent
                                // executables are updated.
                                Status = ObjectStatusType.CurrentWithSource;
                                UpdateStatusOfDependentExecutables(this, false);
                            }


                            SetSettingsResult();

                            // Created results are checked only for a successful run. The Boolean
                            // returned by ValidateAllResultsCreated is not used here.
                            if (executionResult.Result)
                            {
                                var ignores = GetResultsToIgnoreForValidation();
                                ValidateAllResultsCreated(executionResult, ignores);
                            }

                            SetWarningsErrorsResult(executionResult);
                            lastExecutionResult = executionResult;

                            // Stored in UTC. ClearResults resets it to default(DateTime).
                            lastExecutionDateTime = DateTime.UtcNow;

                            ExecutableExecutedAuditEntry auditEntry;
                            // A successful run audits the settings version text and stamps
                            // ApplicationLastExecVersion. A failed run audits the error message.
                            // Both include GetJobInformation, which is empty for local runs.
                            if (executionResult.Result)
                            {
                                ApplicationLastExecVersion = AppEnvironment.ApplicationVersion.Clone() as Version;

                                auditEntry = new ExecutableExecutedAuditEntry(Id, Name, GetSettingsVersionText(),GetJobInformation());
                            }
                            else
                            {
                                auditEntry = new ExecutableExecutedAuditEntry(Id, Name, (string)executionResult.ErrorMessage,GetJobInformation());
                            }
                            AddAuditEntry(auditEntry);

                            // Marks the object changed so that the new result, timestamp and audit
                            // entry are saved.
                            Modified = true;

                            InvalidateDiagram();
                            InvalidateWorkflowDiagramObject();

                            // Direct RPS executions skip the post-execution hook, just as they
                            // skip ClearResults above.
                            if (!IsDirectRpsExecution)
                                PerformPostExecution();

                            #endregion
                        }
                        else
                        {
                            // Validation failed and RunWithFailedValidation is off.
                            // requiresValidation is false only when validationResults is non-null
                            // and non-empty, so index 0 exists. The first message becomes the
                            // failure text.
                            if (lastExecutionResult == null)
                                lastExecutionResult = new ExecutionResult(this);

                            lastExecutionResult.Fail(validationResults[0].ErrorMessage);
                            failExecution = true;
                        }

                        // Both the run path and the validation-failure path end here.
                        // _executeComplete receives lastExecutionResult, which is also the value
                        // returned.
                        PostStateMessage(ResourceStringHelper.GetExecutableResourceString("execution.complete.status.message", Name));
                        result = lastExecutionResult;
                        FireExecutionComplete();
                    }
                    catch (Exception ex)
                    {
                        // Any exception escaping the inner logic becomes a failed result,
                        // including one thrown by a completion or beginning handler.
                        if (lastExecutionResult == null)
                            lastExecutionResult = new ExecutionResult(this);

                        lastExecutionResult.Fail(ResourceStringHelper.GetExecutableResourceString("execution.failed.status.message", ex.Message), ex);

                        result = lastExecutionResult;
                        LoggingServiceProxy.Error("Exception executing " + FullName, ex);
                        LoggingServiceProxy.Error("Exception executing " + ex.StackTrace, null);
                        failExecution = true;
                    }
                    finally
                    {
                        // Clear the state from the start of execution
                        if (!IsDirectRpsExecution || !requiresValidation)
                        {
                            ValidateSelectedResult();
                            StateManager.Replace(objectStateToReplace);
                            CloseLogViewer();
                        }
                    }

                    // The final state combines flags. A failed run, for example, ends as
                    // StateExecutionFailed | ExecutionComplete. The RPS flag is reset so that the
                    // next call is treated as a normal execution.
                    ServiceManager.ObjectBrowserService.NotifyExecutableExecutionCompleted(this);
                    ExecutionState = (failExecution
                        ? ExecutionState.StateExecutionFailed
                        : ExecutionState.Executed) | ExecutionState.ExecutionComplete;
                    isDirectRpsExecution = false;
                }
                else
                {
                    // When the executable in running in a workflow, the workflow controls the execution
                    result = Workflow.ExecuteStep(this) ?? lastExecutionResult;
                }
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns and
                // exceptions. ReleaseExecutionLock does nothing when no lock is held.
                ReleaseExecutionLock();
            }

            return result;
        }

        public virtual bool Supports64BitExecution
        {
            // Default is true. Subclasses override it to return false.
            get { return true; }
        }

        /// <summary>
        /// No viewer is shown in console mode or when ShowProgressLogFiles returns false. The
        /// viewer is kept in logProgressViewer so that CloseLogViewer can close it.
        /// </summary>
        private void ShowLogViewer()
        {
            if (!ServiceManager.IsConsoleMode && ShowProgressLogFiles())
            {
                logProgressViewer = ServiceManager.PresentationService.GetLogProgressViewer(this);
                logProgressViewer.Show();
            }
        }

        /// <summary>
        /// Called from a finally block, so close errors are logged rather than rethrown. If Close
        /// throws, logProgressViewer stays set.
        /// </summary>
        private void CloseLogViewer()
        {
            if (logProgressViewer != null)
            {
                try
                {
                    logProgressViewer.Close();
                    logProgressViewer = null;
                }
                catch (Exception ex)
                {
                    LoggingServiceProxy.Error("Error closing log progress viewer", ex);
                }
            }
        }

        /// <summary>
        /// Clears the field after releasing, so repeated calls are harmless.
        /// </summary>
        private void ReleaseExecutionLock()
        {
            if (_executionLock != null)
            {
                ServiceManager.ObjectBrowserService.ReleaseExecutionLock(_executionLock);
                _executionLock = null;
            }
        }

        /// <summary>
        /// Returns an empty string when there is no current job. Otherwise it returns three lines
        /// with the submitting user, the submitting machine and the processing machine.
        /// </summary>
        public virtual string GetJobInformation()
        {
            var result = string.Empty;
            IJob currentJob = ServiceManager.CurrentJob;
            if (currentJob!=null)
            {
                result = String.Format("Executed Remotely " + Environment.NewLine + "Submitted by User {0} from {1}" + Environment.NewLine + "Processed on {2}", currentJob.SubmitUserName, currentJob.SubmitMachineName, currentJob.ProcessingMachineName);
            }

            return result;
        }

        /// <summary>
        /// Called after execution completes
        /// </summary>
        private void ValidateSelectedResult()
        {
            if (_selectedResultId != Guid.Empty && GetResult(_selectedResultId) == null)
            {
                _selectedResultId = Guid.Empty;
            }
        }

        /// <summary>
        /// Only the first diagram object is invalidated, and only if the diagram was already built.
        /// Reading the field rather than the property avoids forcing a lazy build.
        /// </summary>
        protected virtual void InvalidateDiagram()
        {
            if (diagramInformation != null && diagramInformation.DiagramObjects.Count > 0)
            {
                diagramInformation.DiagramObjects[0].Invalidate();
            }
        }

        /// <summary>
        /// Verifies that all assigned results actually have result objects, creating result objects if necessary.
        /// </summary>
        /// <param name="executionResult"></param>
        /// <param name="resultsToIgnore"></param>
        protected bool ValidateAllResultsCreated(ExecutionResult executionResult, IList<IResult> resultsToIgnore)
        {
            // GetWorksheet is called for each datasource result that has dependent parameters and
            // is not in resultsToIgnore.
            var messageBuilder = new StringBuilder();
            var result = true;

            foreach (var datasourceResult in DatasourceResults)
            {
                if (!resultsToIgnore.Contains(datasourceResult) && datasourceResult.DependentParameters.Count > 0)
                {
                    datasourceResult.GetWorksheet();
                }
            }

            if (messageBuilder.Length > 0)
            {
                executionResult.Fail(
                    ResourceStringHelper.GetExecutableResourceString("result.validation.failed", messageBuilder.ToString()));
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns a list of results that should be ignored during the ValidateAllResultsCreated.
        /// </summary>
        protected virtual IList<IResult> GetResultsToIgnoreForValidation()
        {
            // Default is an empty list, so no result is skipped by ValidateAllResultsCreated.
            return new List<IResult>();
        }

        /// <summary>
        /// Collects the worksheet of each datasource parameter's mapping, leaving out parameters
        /// whose mapping has no worksheet. Execute uses this list to unload the inputs before a
        /// run.
        /// </summary>
        protected virtual ICollection<IWorksheet> GetInputWorksheets()
        {
            return
                DatasourceParameters.Where(
                    datasourceParameter => datasourceParameter.DatasourceMapping.GetWorksheet() != null).Select(
                        datasourceParameter => datasourceParameter.DatasourceMapping.GetWorksheet()).ToList();
        }

        protected void FireExecutionComplete()
        {
            // Handlers receive lastExecutionResult, so it must be set before this is called.
            _executeComplete?.Invoke(this, new ExecuteCompleteEventArgs(lastExecutionResult));
        }

        /// <summary>
        /// Hook called after PerformExecute succeeds. It is not called when PerformExecute throws.
        /// </summary>
        protected virtual void OnExecutionSuccess()
        {
        }

        /// <summary>
        /// Hook called after the result and audit entry are recorded. It is not called for direct
        /// RPS executions.
        /// </summary>
        protected virtual void PerformPostExecution()
        {
        }

        /// <summary>
        /// Execute clones this result and hands the clone to PerformExecute. Overrides can supply a
        /// different starting result.
        /// </summary>
        protected virtual ExecutionResult GetSuccessfulExecutionResult()
        {
            return new ExecutionResult(this);
        }

        public DateTime LastExecutionDateTime
        {
            get { return lastExecutionDateTime; }
        }

        public List<ValidationResult> LastValidationResults
        {
            get { return lastValidationResults; }
            set { lastValidationResults = value; }
        }

        /// <summary>
        /// Both setters pass through ProcessExecutableState, and only the Boolean argument differs.
        /// InternalExecutionState is write-only and passes false.
        /// </summary>
        public virtual ExecutionState ExecutionState
        {
            get { return executableState; }
            set { ProcessExecutableState(value, true); }
        }

        public ExecutionState InternalExecutionState
        {
            set { ProcessExecutableState(value, false); }
        }

        public virtual ResourceString GetDatasourceParameterGroupName()
        {
            return ResourceStringHelper.GetExecutableResourceString("parameter.section.header");
        }

        /// <summary>
        /// Clears any generated results
        /// </summary>
        public virtual void ClearResults()
        {
            var repository = Repository;
            // Nothing is cleared while the repository root is unloading.
            if ((repository != null) && (repository.RootObject.IsUnloading))
            {
                return;
            }

            if (!IsDeleting)
            {
                PostStateMessage(ResourceStringHelper.GetExecutableResourceString("clearing.results.status.message", Name));
            }

            var guidsToIgnore = GetObjectIdsToIgnoreDuringClear();
            var plotGuidsToIgnore = GetPlotIdsToIgnoreDuringClear();

            // Ids that must survive the clear: the override-supplied object and plot ids, plus the
            // internal datasource folder, so that folder is never deleted from the result folder.
            var activeObjectIds = new List<Guid>(guidsToIgnore);
            activeObjectIds.AddRange(plotGuidsToIgnore);
            activeObjectIds.Add(internalDatasourceFolderId);

            // CanClearResult decides per result. Linked results, HTML results and results whose
            // object is in activeObjectIds keep their content.
            foreach (var datasourceResult in datasourceResults)
            {
                if (CanClearResult(datasourceResult, activeObjectIds))
                {
                    datasourceResult.ClearWorksheets();
                }
            }

            foreach (var resultGroup in resultGroups)
            {
                foreach (var result in resultGroup)
                {
                    if (CanClearResult(result, activeObjectIds))
                    {
                        result.ClearResult();
                    }
                }
            }

            ResultFolderObject resultFolder = GetResultFolder();
            if (resultFolder != null)
            {
                // Walks the result folder backwards so that RemoveAt does not shift children not
                // yet visited. Outside a repository, a child is only removed from the list. Inside
                // one, it is deleted through the object browser service.
                for (var i = resultFolder.Children.Count - 1; i >= 0; i--)
                {
                    if (resultFolder.Children[i] != null && (!activeObjectIds.Contains(resultFolder.Children[i].Id)))
                    {
                        if (InRepository)
                        {
                            ServiceManager.ObjectBrowserService.DeleteObject(resultFolder.Children[i], true);
                        }
                        else
                        {
                            resultFolder.Children.RemoveAt(i);
                        }
                    }
                }
            }

            Status = ObjectStatusType.CurrentWithSource;

            // Compared with ==, so only a state that is exactly Executed goes back to Ready. A
            // combination such as Executed | ExecutionComplete is left as it is.
            if (ExecutionState == ExecutionState.Executed)
            {
                ExecutionState = ExecutionState.Ready;
            }
            // With lastExecutionResult null, HasExecuted becomes false, so RequiresExecution
            // reports true again.
            lastExecutionResult = null;
            lastExecutionDateTime = new DateTime();
            InvalidateWorkflowDiagramObject();
        }

        public virtual bool IncludeResultsInCopy
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false for linked and HTML results and for results without a ResultObject. A
        /// result object that is not an IObject is always clearable. An IObject is clearable unless
        /// its Id is in guidsToIgnore.
        /// </summary>
        private static bool CanClearResult(IResult result, List<Guid> guidsToIgnore)
        {
            if (result.IsLinkedResult || result is HtmlObjectResult)
            {
                return false;
            }

            var resultObject = result.ResultObject;
            return resultObject != null && (!(resultObject is IObject) || !guidsToIgnore.Contains((resultObject as IObject).Id));
        }

        public virtual bool HasExecuted
        {
            // A result with non-null ValidationResults does not count as executed, even when
            // lastExecutionResult exists.
            get { return lastExecutionResult != null && lastExecutionResult.ValidationResults == null; }
        }

        public bool HasWarnings
        {
            get { return lastExecutionResult != null && LastExecutionResult.HasWarnings; }
        }

        public bool ExecutedSuccessfully
        {
            get { return lastExecutionResult != null && lastExecutionResult.Result; }
        }

	    public ExecutionResult LastExecutionResult
        {
            get { return lastExecutionResult; }
        }

        public DatasourceParameterCollection DatasourceParameters
        {
            get { return datasourceParameters; }
        }

        public DatasourceResultCollection DatasourceResults
        {
            get { return datasourceResults; }
        }

        public GenericCollection<ParameterGroup> ParameterGroups
        {
            get { return parameterGroups; }
        }

        public GenericCollection<ResultGroup> ResultGroups
        {
            get { return resultGroups; }
        }

        public virtual bool IsLicensedToExecute
        {
            get
            {
                // The first LicensedExecutableAttribute found, including inherited ones, supplies
                // the licence code. A type without the attribute uses 2^62, which is
                // 4611686018427387904 as a ulong. The answer is false whenever no licensing
                // service is available.
                var licensedExecutableAttributes = GetType().GetCustomAttributes(typeof(LicensedExecutableAttribute), true) as LicensedExecutableAttribute[];
                ulong licenseCode = licensedExecutableAttributes.Length == 0 ? System.Convert.ToUInt64(Math.Pow(2, 62)) : licensedExecutableAttributes[0].LicenseCode;
                return ServiceManager.IsLicensingServiceAvailable && ServiceManager.LicensingService.IsLicensed(licenseCode);
            }
        }

        public bool IsValidToExecute()
        {
            var result = Validate();
            // True only when Validate returns an empty list.
            return result.Count == 0;
        }

        public GenericCollection<ObjectIdentifier> PrerequisiteStepIds
        {
            get { return prerequisiteStepIds; }
        }


        public GenericCollection<ObjectIdentifier> SubsequentStepIds
        {
            get { return subsequentStepIds; }
        }

        public IParameter GetParameter(Guid id)
        {
            // Looks in the parameter groups first. The first group whose indexer finds the id is
            // indexed again to fetch the parameter. If no group has it, the lookup falls back to
            // DatasourceParameters. GetResult below follows the same order.
            var result = ParameterGroups.FirstOrDefault(group => group[id] != null)?[id] ?? DatasourceParameters?[id];
            return result;
        }

        public IResult GetResult(Guid id)
        {
            var result= ResultGroups.FirstOrDefault(group => group[id] != null)?[id] ?? DatasourceResults?[id];
            return result;
        }

		/// <summary>
		/// Gets whether the current results out of date
		/// </summary>
		public bool ResultsOutOfDate
		{
			// Always false, whatever the state.
			get { return false; }
		}

		/// <summary>
		/// Returns true if the current executable requires execution
		/// </summary>
		public virtual bool RequiresExecution
		{
			// Example: a run that succeeded leaves HasExecuted true and Result true. The object
			// then needs execution only once Status becomes OutOfDate. A failed result or no
			// result always requires execution.
			get { return !HasExecuted || Status == ObjectStatusType.OutOfDate || (lastExecutionResult != null && !lastExecutionResult.Result) ; }
		}

        /// <summary>
        /// Determines whether this object requires a complete execution even if the executable
        /// has already ran.  Typically if that's true when sending an executable to the session/engine,
        /// full validation of all inputs needs to be performed rather than object state validation.
        /// </summary>
        public virtual bool RequiresCompleteExecution
	    {
	        // By default, complete execution is needed exactly when RequiresExecution is true.
	        get { return RequiresExecution; }
	    }


		public IExecutable CreateTemplate()
		{
			return CreateTemplate(null);
		}

	    public IExecutable CreateTemplate(IObject newParent)
	    {
	        // The copy cache stays locked for the whole template build and is unlocked in finally,
	        // even if Copy or naming throws.
	        ServiceManager.ObjectBrowserService.LockObjectBrowserCopyCache();
	        IExecutable template;

	        try
	        {
	            template = (IExecutable)Copy(true);
	            // The template loses its owner and is flagged IsTemplate, so Execute refuses it.
	            // Copies made from it take the template's source id in PerformCopyComplete.
	            template.OwnerId = Guid.Empty;

	            template.SetObjectDisplayCaptionAndName(
	                ResourceStringHelper.GetExecutableResourceString(
	                "template.name", DisplayCaption), newParent);

	            template.IsTemplate = true;

	            // With a new parent, the name is set again against that parent using the template
	            // caption, and the parent is assigned.
	            if (newParent != null)
	            {
	                template.SetObjectDisplayCaptionAndName(template.DisplayCaption, newParent);
	                template.Parent = newParent;
	            }
				
                // External parameters are cleared on the template so that it keeps no links
                // outside itself.
                template.ClearExternalParameters(template);
	        }
	        finally
	        {
	            ServiceManager.ObjectBrowserService.UnlockObjectBrowserCopyCache();
	        }

	        return template;
	    }

		public IExecutable CreateNewInstance()
		{
			// Overload without a parent, passing null.
			return CreateNewInstance(null);
		}

		#endregion

		#region Protected Methods

		protected void AddResultToWorkflow(IResult result)
		{
			// Only results visible in the parent workflow are added. A group with the same caption
			// is reused or created, and a result whose ResultId is already in the group is not
			// added twice.
			if (result.IsVisibleInParentWorkflow)
			{
				var resultGroup = findProperResultGroup(result, true, Workflow);
				if (resultGroup != null)
				{
					if (!resultGroup.Any((t => t.ResultId.Id == result.ResultId.Id)))
					{
						var workflowResult = new WorkflowResult(result, Workflow.Id);
						resultGroup.Add(workflowResult);
					}
				}
			}
		}

		protected void RemoveParameterFromWorkflow(IParameter parameter)
		{
			// Uses this object's own Workflow.
			RemoveParameterFromWorkflow(parameter, Workflow);
		}

		protected void RemoveParameterFromWorkflow(IParameter parameter, IWorkflow workflow)
		{
			// Removes the first parameter with a matching Id. A group left empty is removed from
			// the workflow as well.
			if (IsPartOfWorkflow)
			{
				var parameterGroup = findProperParameterGroup(parameter, false, workflow);
				if (parameterGroup != null)
				{
					for (var i = 0; i < parameterGroup.Count; i++)
					{
						if (parameterGroup[i].Id.Id.Equals(parameter.Id.Id))
						{
							parameterGroup.RemoveAt(i);
							if (parameterGroup.Count == 0)
							{
								workflow.ParameterGroups.Remove(parameterGroup);
							}
							break;
						}
					}
				}
			}
		}

		protected void RemoveResultFromWorkflow(IResult result, bool force)
		{
			RemoveResultFromWorkflow(result, force, Workflow);
		}

		/// <summary>
		/// Runs when forced or when the result is not visible in the parent workflow. It removes
		/// the first matching result, drops a group left empty, then repeats the same removal in
		/// each enclosing workflow until workflow.Workflow is null.
		/// </summary>
		protected void RemoveResultFromWorkflow(IResult result, bool force, IWorkflow workflow)
		{
			if (force || !result.IsVisibleInParentWorkflow)
			{
				var resultGroup = findProperResultGroup(result, false, workflow);
				if (resultGroup != null)
				{
					for (var i = 0; i < resultGroup.Count; i++)
					{
						if (resultGroup[i].Id.Id.Equals(result.Id.Id))
						{
							resultGroup.RemoveAt(i);
							if (resultGroup.Count == 0)
							{
								workflow.ResultGroups.Remove(resultGroup);
							}

							break;
						}
					}
				}

				if (workflow.Workflow != null)
				{
					RemoveResultFromWorkflow(result, force, workflow.Workflow);
				}
			}
		}

		/// <summary>
		/// A group matches when its caption is equal ignoring case and it has the same number of
		/// accepted types, all contained in the parameter's group. For example, {A, B} matches {B,
		/// A}, but {A} does not match {A, B}. When nothing matches and createIfNotFound is set, a
		/// new group with a copy of the accepted types is added, tagged with Workflow.Id.
		/// </summary>
		private ParameterGroup findProperParameterGroup(IParameter parameter, bool createIfNotFound, IWorkflow workflow)
		{
			ParameterGroup result = null;

			if (IsPartOfWorkflow && parameter.ParameterGroup != null)
			{
				foreach (var parameterGroup in workflow.ParameterGroups)
				{
					if (String.Compare(parameterGroup.Caption, parameter.ParameterGroup.Caption, true) == 0)
					{
						var same = (parameterGroup.AcceptedTypes.Count == parameter.ParameterGroup.AcceptedTypes.Count);
						if (same)
						{
							if (parameterGroup.AcceptedTypes.Any(type => !parameter.ParameterGroup.AcceptedTypes.Contains(type)))
							{
								same = false;
							}

							if (same)
							{
								result = parameterGroup;
								break;
							}
						}
					}
				}

				if (result == null && createIfNotFound)
				{
					var groupAcceptedTypes = new Type[parameter.ParameterGroup.AcceptedTypes.Count];
					parameter.ParameterGroup.AcceptedTypes.CopyTo(groupAcceptedTypes, 0);

					result = new ParameterGroup(Workflow.Id, parameter.ParameterGroup.Caption, groupAcceptedTypes);
					workflow.ParameterGroups.Add(result);
				}
			}

			return result;
		}

		/// <summary>
		/// Matches on caption alone, ignoring case, with no type check. A created group is tagged
		/// with Workflow.Id and has ReassignExecutableIds set to false.
		/// </summary>
		private ResultGroup findProperResultGroup(IResult result, bool createIfNotFound, IWorkflow workflow)
		{
			ResultGroup properResultGroup = null;

			if (IsPartOfWorkflow && result.ResultGroup != null)
			{
				foreach (var resultGroup in workflow.ResultGroups)
				{
					if (String.Compare(resultGroup.Caption, result.ResultGroup.Caption, true) == 0)
					{
						properResultGroup = resultGroup;
						break;
					}
				}

				if (properResultGroup == null && createIfNotFound)
				{
					properResultGroup = new ResultGroup(Workflow.Id, result.ResultGroup.Caption)
					{
						ReassignExecutableIds = false
					};
					workflow.ResultGroups.Add(properResultGroup);
				}
			}

			return properResultGroup;
		}

		public virtual bool AreAllTextParametersInternal()
		{
			// False when any TextObjectParameter supports an internal source but is not mapped to
			// one. Groups without text parameters, and an empty ParameterGroups, give true.
			return ParameterGroups
				.All(g => !g.OfType<TextObjectParameter>().Any(p => p != null && p.SupportsInternalSource && !p.IsMappedToInternalSource));
		}

        /// <summary>
        /// Returns whether the executable can provide intermediate results for a preview.
        /// </summary>
        /// <returns></returns>
        public virtual bool CanProduceIntermediateResults()
        {
            // Default is false, which makes PreviewResults return null.
            return false;
        }

		#endregion

	}
}
