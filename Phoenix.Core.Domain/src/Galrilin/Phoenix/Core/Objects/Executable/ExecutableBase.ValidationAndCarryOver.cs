/*
 * Implements the validation, asynchronous execution, carry-over column and task-item parts of the
 * executable base class. Validate gathers results from parameter checks, a 64-bit check, task
 * evaluation, the executable's own PerformValidate and any external handlers, then stores them and
 * raises the completion event. The background-worker handlers run Execute or PreviewResults with a
 * wait cursor, turn exceptions into a failed result, and after execution may send an analytics
 * event built from counters that ValidationCounting fills by walking workflow steps. The
 * carry-over handlers react to changes in a result's carryover contexts by inserting, re-pointing
 * or dropping carryover output columns. The task-item handlers mirror this executable's task items
 * into its parent workflow.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Management;
    using System.Windows.Forms;
    using Phoenix.Core.Analytics;
    using Phoenix.Core.Collections;
    using Phoenix.Core.Data;
    using Phoenix.Core.Data.Mapping;
    using Phoenix.Core.Help;
    using Phoenix.Core.Logging;
    using Phoenix.Core.Objects.Executable.Mapping;
    using Phoenix.Core.Services;
    using Phoenix.Core.Tasking;
    using Phoenix.Core.Types;
    using Phoenix.Core.Utils;
    using Phoenix.Core.Workflow;
    using Phoenix.Core.Diagramming;

    /// <summary>
    /// The executable extension of <link Core.Objects.ObjectBase>.
    /// </summary>
    public abstract partial class ExecutableBase : ObjectBase, IExecutable
    {
        /// <summary>
        /// Adds to the shared analytics counters and tools text, so ValidationCountingClear must
        /// run first. An executable in a workflow with stored results counts as one message when it
        /// has none, or adds its result count as errors; for example, a step with 2 results adds 2
        /// errors and 0 messages. The step walk is gated on this object being a workflow, but it
        /// reads the steps of the executable passed in, recursing into each step so nested
        /// workflows are counted too.
        /// </summary>
        private void ValidationCounting(IExecutable executable)
        {
            if (executable != null)
            {
                if (executable.LastValidationResults != null && executable.IsPartOfWorkflow)
                {
                    _numberOfMessages += (executable.LastValidationResults.Count == 0) ? 1 : 0;
                    _numberOfErrorMessages += (executable.LastValidationResults.Count != 0) ? executable.LastValidationResults.Count : 0;
                }
            }

            if (this is IWorkflow)
            {
                var wf = executable as IWorkflow;
                // Hidden steps are neither listed nor counted, and a non-workflow executable has
                // no steps to walk.
                var isAccessible = wf != null && !wf.AreStepsHidden;
                if (isAccessible && wf != null)
                {
                    foreach (var step in wf.Steps)
                    {
                        var subWorkflowStepExecutable = step as IExecutable;
                        // A step that is not an IExecutable still adds an entry with empty name
                        // and type and counts as a tool; the recursive call then returns without
                        // counting anything.
                        _executableToolsBuilder.AppendLine((subWorkflowStepExecutable != null ? subWorkflowStepExecutable.Name : null) + " " + (subWorkflowStepExecutable != null ? subWorkflowStepExecutable.ObjectType : null) + "; ");
                        _numberOfTools += 1;
                        ValidationCounting(subWorkflowStepExecutable);
                    }
                }
            }
        }

        /// <summary>
        /// Maps elapsed seconds to a text bucket: it returns the value of the first positive key,
        /// in enumeration order, that is greater than the time, or the last entry's value when none
        /// is. With keys 10 and 60 and 25 seconds, the value for 60 is returned; with 90 seconds,
        /// the last entry is returned. It picks the nearest bucket only if keys are enumerated in
        /// ascending order, and Last throws if the dictionary is empty.
        /// </summary>
        private string CheckTime(double timeResult)
        {
            foreach (int i in _timingDictionary.Keys)
            {
                if (i > 0)
                {
                    if (i > timeResult)
                    {
                        return _timingDictionary[i];
                    }
                }
            }
            return _timingDictionary.Last().Value;
        }

        /// <summary>
        /// Event hook for when execution has been completed.
        /// </summary>
        protected virtual void OnExecuted()
        {
            // Overrides that do not call the base method leave ExecutionState unchanged after a
            // run.
            ExecutionState = ExecutionState.Ready;
        }

        /// <summary>
        /// DoWork handler for the execution worker; e.Result ends up as either Execute's result or
        /// the failed last result, so the completion side always receives an execution result.
        /// </summary>
        private void ExecuteAsync(object sender, DoWorkEventArgs e)
        {
            // Change the cursor to indicate the executable being asynchronous.
            Cursor lastCursor = null;
            if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
            {
                // Avoid cross thread exceptions in console mode.
                lastCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }

            bool isBusyLockReleased = false;
            DateTime startTime = DateTime.UtcNow;
            // Decided before running, from the previous result: analytics are sent when a complete
            // execution is required or the last run failed; a first run with no previous result
            // and no complete-execution requirement sends nothing.
            var doAnalytic = RequiresCompleteExecution || (!(lastExecutionResult == null) && !lastExecutionResult.Result);
            try
            {
                OnExecuting();
                // Set only after OnExecuting returns, so the finally block calls
                // ReleaseExecutionLock only when OnExecuting itself threw; after that point this
                // method no longer releases it.
                isBusyLockReleased = true;
                e.Result = Execute();
            }
            catch (Exception ex)
            {                    
                // A failed execution is recorded on the last result, as Execute records its own
                // failures, instead of propagating the exception, so the worker always completes
                // with a result object.
                if (lastExecutionResult == null)
                    lastExecutionResult = new ExecutionResult(this);
                // The exception message is folded into a resource string for the status, and the
                // exception itself is kept on the result.
                lastExecutionResult.Fail(ResourceStringHelper.GetExecutableResourceString("execution.failed.status.message", ex.Message), ex);
                LoggingServiceProxy.Error("Exception executing " + FullName, ex);
                e.Result = LastExecutionResult;
            }
            finally
            {
                // Order matters: the lock is released before OnExecuted resets the state to Ready,
                // and the cursor is restored before the analytics work runs.
                if (!isBusyLockReleased)
                    ReleaseExecutionLock();
                OnExecuted();
                // Reset the cursor (even if there was an exception in the execution code).
                if (lastCursor != null)
                    Cursor.Current = lastCursor;
                if (doAnalytic)
                {
                    // The counters are cleared and rebuilt from this executable on every tracked
                    // run, so the figures describe only the current validation state rather than
                    // accumulating across runs.
                    ValidationCountingClear();
                    ValidationCounting(this);
                    // Elapsed wall time is measured in UTC from just before OnExecuting, so it
                    // includes that hook, and it is sent as a bucket label from CheckTime rather
                    // than as raw seconds.
                    var totalSeconds = (DateTime.UtcNow - startTime).TotalSeconds;
                    string resultTime = CheckTime(totalSeconds);
                    var executionData = new Dictionary<string, object>
                                                {
                                                    {"run_time", resultTime},
                                                    {"number_of_tools", _numberOfTools},
                                                    {"number_of_messages", _numberOfMessages},
                                                    {"number_of_error_messages", _numberOfErrorMessages},
                                                    {"tools summary", _executableToolsBuilder.ToString()}
                                                };
                    AnalyticsServiceHelper.Track("Workflow Execution Completed", executionData);
                }
            }
        }

        /// <summary>
        /// Completion handler for the preview worker: it raises the preview-prepared event,
        /// disposes and drops the worker so a later preview starts a new one, and always notifies
        /// the object browser, even when nobody subscribed.
        /// </summary>
        private void asyncPreviewProcessor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_asynchronousPreviewPrepared != null)
            {
                // A result that is not an ExecutionResult, including null, is reported as success.
                var results = e.Result as ExecutionResult ?? ExecutionResult.Success;
                _asynchronousPreviewPrepared(this, new ExecuteCompleteEventArgs(results));
            }

            if (_asyncPreviewProcessor != null)
            {
                _asyncPreviewProcessor.Dispose();
                _asyncPreviewProcessor = null;
            }
            ServiceManager.ObjectBrowserService.NotifyExecutablePreviewPrepared(this);
        }

        /// <summary>
        /// DoWork handler for previews; any exception from PreviewResults is swallowed and the last
        /// execution result is returned in its place, so the completion handler still gets a value.
        /// </summary>
        private void asyncPreviewProcessorDoWork(object sender, DoWorkEventArgs e)
        {
            // Change the cursor to indicate the executable being asynchronous.
            Cursor lastCursor = null;
            if (ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode)
            {
                // Avoid cross thread exceptions in console mode.
                lastCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }

            try
            {
                e.Result = PreviewResults();
            }
            catch (Exception)
            {
                e.Result = LastExecutionResult;
            }
            finally
            {
                // Reset the cursor (even if there was an exception in the execution code).
                if (lastCursor != null)
                    Cursor.Current = lastCursor;
            }
        }

        /// <summary>
        /// See <seealso cref="Phoenix.Core.Objects.Executable.IExecutable.Validate()"/>.
        /// </summary>
        public virtual List<ValidationResult> Validate()
        {
            // Runs the checks in a fixed order and returns the final list, which is also stored as
            // the last validation results. Generic checks come first; the executable's own
            // PerformValidate runs only when they all passed, so a subclass never validates an
            // executable with missing required input.
            CleanUpTaskItems();

            // Perform a basic check on the parameters.  Only return if valid and continue with executable defined validation.
            var results = new List<ValidationResult>();

            if (SupportsMappingTaskItems)
            {
                // Mapping-style parameter checks run only for executables that support mapping
                // task items; the 64-bit check and task evaluation always run.
                PerformParameterValidation(results);
            }
            validate64BitCompatibility(results);

            PerformTaskEvaluation(results);

            if (results.Count == 0)
            {
                // A null or empty list from PerformValidate adds nothing.
                var executableValidationResults = PerformValidate();
                if (executableValidationResults != null && executableValidationResults.Count > 0)
                {
                    results.AddRange(executableValidationResults);
                }
            }

            if (_externalValidation != null)
            {
                // The results are modified (if desired) by handlers of this event as opposed to allowing
                // them to return a new list of results.  A return list causes additional external results
                // handlers to be ignored because the change in sender.  Allowing them to just modify the 
                // one result collection will allow any external results handlers to use the same list while
                // the single return event would invoke only the first handler.
                var eventArgs = new ValidateExecutableEventArgs(this, results);
                _externalValidation(this, eventArgs);
            }

            // The removal filter runs after the external handlers, so it also applies to results
            // they added.
            results.RemoveAll(ValidationResultRemoval);
            if (results.Count > 0)
            {
                // Runs only when results remain after filtering, so an executable whose only
                // results were filtered out does not have its validation failed here.
                FailValidation(results);
            }

            // Stored before the completion event fires, so handlers reading the last results see
            // this run's list.
            this.lastValidationResults = results;
            // Make sure we raise the validation complete event so we can tell 
            // a consumer something happened 
            _validationComplete?.Invoke(this, EventArgs.Empty);
            // The diagram is invalidated on every validation, whether it passed or failed.
            InvalidateDiagram();
            return results;
        }

        private void validate64BitCompatibility(List<ValidationResult> result)
        {
            // If this is a 64 bit process and the executable does not support 64 bit execution, then fail validation
            if (AppEnvironment.Is64BitProcess && !Supports64BitExecution)
            {
                // The message is used as literal text, not looked up as a resource key.
                result.Add(new ValidationResult(ResourceString.FromLiteral(Validation64BitErrorMessage)));
            }
        }

        /// <summary>
        /// Raises the same completion event Validate raises, without running any validation or
        /// changing the stored results.
        /// </summary>
        protected void FireValidationComplete() =>
            // Make sure we raise the validation complete event so we can tell 
            // a consumer something happened 
            _validationComplete?.Invoke(this, EventArgs.Empty);
        
        /// <summary>
        /// Appends to the caller's list rather than returning a new one: datasource parameters are
        /// checked first, then every parameter of every parameter group. Nothing stops at the first
        /// problem, so one call can report several missing inputs.
        /// </summary>
        protected void PerformParameterValidation(List<ValidationResult> result)
        {
            // Check to ensure that all parameters have some input.
            foreach (IDatasourceParameter datasourceParameter in DatasourceParameters)
            {
                var datasourceParameterValidationResults = validateDatasourceParameter(datasourceParameter);
                if (datasourceParameterValidationResults != null && datasourceParameterValidationResults.Count > 0)
                {
                    result.AddRange(datasourceParameterValidationResults);
                }
            }

            foreach (var parameterGroup in ParameterGroups)
            {
                foreach (var parameter in parameterGroup)
                {
                    var datasourceParameterValidationResults = validateParameter(parameter);
                    if (datasourceParameterValidationResults != null && datasourceParameterValidationResults.Count > 0)
                    {
                        result.AddRange(datasourceParameterValidationResults);
                    }
                }
            }
        }

        /// <summary>
        /// A required datasource parameter without a datasource mapping gets a missing-input
        /// result. Each context mapping is checked only once the parameter is mapped, so an
        /// unmapped parameter reports no incomplete-context results. A null parameter gives an
        /// empty list.
        /// </summary>
        private static List<ValidationResult> validateDatasourceParameter(IDatasourceParameter parameter)
        {
            var result = new List<ValidationResult>();
            if (parameter != null)
            {
                if (parameter.Required)
                {
                    if (!parameter.DatasourceMapping.IsMappedToDatasource)
                    {
                        result.Add(new ValidationResult(Phoenix.Core.Objects.Executable.ResourceStringHelper.GetExecutableResourceString("required.datasource.parameter.missing.input", parameter.DisplayText)));
                    }
                }

                validateMappedResultProducedResult(parameter, result);

                if (parameter.DatasourceMapping.IsMappedToDatasource)
                {
                    foreach (var contextMapping in parameter.ContextMappings)
                    {
                        if (!getCompletedStatusForContextMapping(contextMapping))
                        {
                            // The message carries the minimum column count, the context caption
                            // and the parameter name.
                            result.Add(new ValidationResult(Phoenix.Core.Objects.Executable.ResourceStringHelper.GetExecutableResourceString("required.context.mapping.not.complete", contextMapping.MinimumRequiredColumnMappings, contextMapping.Context.DisplayCaption, contextMapping.DatasourceParameter.Name)));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Flags a parameter fed by another object's result when that object no longer needs
        /// execution yet its result holds no object. A parameter with no mapped result id, or whose
        /// owner is null, is skipped because of the null-conditional lookup.
        /// </summary>
        private static void validateMappedResultProducedResult(IParameter parameter, List<ValidationResult> result)
        {
            var owner = parameter.MappedResultId?.GetOwner();
            if (owner != null && !owner.RequiresExecution && parameter.MappedResultId.GetResult().ResultObject == null)
            {
                result.Add(new ValidationResult(Phoenix.Core.Objects.Executable.ResourceStringHelper.GetExecutableResourceString("mapped.result.did.not.produce.object", parameter.Name)));
            }
        }

        /// <summary>
        /// A required parameter with no input object gets a missing-input result; the mapped-result
        /// check runs whether or not the parameter is required. A null parameter gives an empty
        /// list.
        /// </summary>
        private static List<ValidationResult> validateParameter(IParameter parameter)
        {
            var result = new List<ValidationResult>();
            if (parameter != null)
            {
                if (parameter.Required && parameter.InputObject == null)
                {
                    result.Add(new ValidationResult(Phoenix.Core.Objects.Executable.ResourceStringHelper.GetExecutableResourceString("required.parameter.missing.input", parameter.DisplayText)));
                }
                validateMappedResultProducedResult(parameter, result);
            }
            return result;
        }
  
        /// <summary>
        /// Decides whether a context mapping is satisfied; it starts false and is false when the
        /// parameter or its mapping is null. With no mapped context info, only an optional mapping
        /// counts as complete. Otherwise, when the input executable is out of date or the mapping
        /// has no worksheet, the mapping is judged from the input executable's output columns or
        /// from the mapped column count; in every other case the resolved column names must number
        /// between the minimum and maximum, so with minimum 1 and maximum 2, three resolved columns
        /// make it incomplete.
        /// </summary>
        private static bool getCompletedStatusForContextMapping(IContextMapping contextMapping)
        {
            var complete = false;
            if (contextMapping.DatasourceParameter != null && contextMapping.DatasourceParameter.DatasourceMapping != null)
            {
                // The mapped contexts are indexed by the context object; a null entry means this
                // context has not been mapped.
                var mappedContextInfo = contextMapping.DatasourceParameter.DatasourceMapping.MappedContexts[contextMapping.Context];
                if (mappedContextInfo != null)
                {
                    // The input executable is known only when the input object is a datasource
                    // result; otherwise it stays null and the mapping is judged by column counts
                    // alone.
                    var datasourceResult = contextMapping.DatasourceParameter.InputObject as IDatasourceResult;
                    IExecutable inputObject = null;
                    if (datasourceResult != null)
                    {
                        inputObject = datasourceResult.Executable;
                    }

                    // If the executable was executed, and the mapping information still exists, check to see if 
                    // the column is still in the output columns.  If not, it was not carried over, and should be removed.
                    if ((inputObject != null && inputObject.Status == ObjectStatusType.OutOfDate) || contextMapping.DatasourceParameter.DatasourceMapping.GetWorksheet() == null)
                    {
                        if (inputObject != null && inputObject.Status == ObjectStatusType.OutOfDate)
                        {
                            // An out-of-date input whose output columns cannot be known without
                            // executing is treated as complete, since the mapped columns cannot be
                            // checked yet.
                            if (inputObject.GetInputExecutablesOutputColumnsRequireExecutionForValidation(inputObject)
                                || inputObject.OutputColumnsRequireExecutionForValidation)
                            {
                                return true;
                            }
                        }

                        //If inputObject was not set, the parameter was an arbitrary input, so treat it differently.
                        if (datasourceResult != null && inputObject != null && inputObject.HasExecuted) 
                        {
                            // If the executable that produced our input (an output executable, mostly) has already executed, we know the output columns at this point
                            // and need to check that the existing mapping is carried over in the new output columns of the output executable (meaning the column still exists)
                            var needToTest = false;
                            // Stops as soon as one mapped column name is found among the output
                            // columns, compared case-insensitively in the current culture; a
                            // single match is enough.
                            for (var i = 0; i < mappedContextInfo.ColumnInformation.Count && !needToTest; i++)
                            {
                                for (var j = 0; j < datasourceResult.OutputColumns.Count; j++)
                                {
                                    if (datasourceResult.OutputColumns[j].ColumnName.Equals(mappedContextInfo.ColumnInformation[i].ColumnName, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        needToTest = true;
                                        break;
                                    }
                                }
                            }

                            // The mapping is complete if it is carried over to the new output columns, or if it's optional
                            complete = needToTest || !contextMapping.IsRequired;
                        }
                        else
                        {
                            // Since we just need to know that the column being mapped is there, without executing, we just check to see if there is a mapping
                            // on the mapped context of the datasource parameter (a spot where the mapping would be if this column is still around)
                            complete = mappedContextInfo.ColumnInformation.Count >= contextMapping.MinimumRequiredColumnMappings && mappedContextInfo.ColumnInformation.Count <= contextMapping.MaximumRequiredColumnMappings;
                        }
                    }
                    else
                    {
                        // The resolved columns are copied into a list only to count them.
                        var resolvedColumnNames = new List<IColumnSelectionInformation>(mappedContextInfo.ResolveColumnNames());
                        complete = resolvedColumnNames.Count
                            >= contextMapping.MinimumRequiredColumnMappings &&
                            resolvedColumnNames.Count <= contextMapping.MaximumRequiredColumnMappings;
                    }
                }
                else if (!contextMapping.IsRequired)
                {
                    // Mapped context is null (no mapping), but mapping is not required
                    complete = true;
                }
            }
            return complete;
        }

        /// <summary>
        /// Linked parameters are skipped; for other parameters, each column of each mapped context
        /// triggers an addition pass over this executable's datasource results.
        /// </summary>
        private void handleCarryOverColumnAdditionForMapping(IDatasourceMapping mapping)
        {
            if (!mapping.DatasourceParameter.IsLinkedParameter)
            {
                foreach (IMappedContextInformation mappedContextInfo in mapping.MappedContexts.Values)
                {
                    foreach (var columnInformation in mappedContextInfo.ColumnInformation)
                    {
                        handleCarryOverColumnAddition(columnInformation);
                    }
                }
            }
        }

        /// <summary>
        /// Linked parameters are skipped; each column is removed with its own mapping contexts and
        /// with the parameter that owns the mapped context.
        /// </summary>
        private void handleCarryOverColumnRemovalForMapping(IDatasourceMapping mapping)
        {
            if (!mapping.DatasourceParameter.IsLinkedParameter)
            {
                foreach (IMappedContextInformation mappedContextInfo in mapping.MappedContexts.Values)
                {
                    foreach (var columnInformation in mappedContextInfo.ColumnInformation)
                    {
                        handleCarryOverColumnRemoval(columnInformation, columnInformation.MappingContexts, mappedContextInfo.DatasourceMapping.DatasourceParameter);
                    }
                }
            }
        }

        /// <summary>
        /// For each added mapping context that the result carries over, makes sure a carryover
        /// output column with the column's name exists. An existing carryover column with that
        /// name, compared case-insensitively, just gains the context; an existing non-carryover
        /// column with that name is turned into a carryover column in place; otherwise a new
        /// carryover column is created and inserted. Linked results, linked parameters and results
        /// with no carryover contexts are left alone.
        /// </summary>
        private static void handleCarryOverColumnAdditionForResult(IDatasourceResult datasourceResult, IColumnInformation columnInformation, IMappingContext[] addedMappingContexts, IDatasourceMapping datasourceMapping)
        {
            
            if (!datasourceResult.IsLinkedResult && datasourceResult.CarryoverContexts.Count > 0 && !datasourceMapping.DatasourceParameter.IsLinkedParameter)
            {
                foreach (var mappingContext in addedMappingContexts)
                {
                    var hasMappedContext = false;
                    if (datasourceResult.CarryoverContexts.Contains(mappingContext))
                    {
                        // When we have a mapping for a parameter we need to add a column to the output from the
                        // step.  1) When the mapping is complete for an executable, the output columns are carried over.
                        // 2) When an output column is modified, we need to add a new column.  The check on complete assumes
                        // that the executable has been executed, at least once, so if it will carryover, it will be included in the OutputColumns collection
                        var foundExisting = false;
                        // The scan stops at the first column with a matching name, so with
                        // duplicate names only the first one is updated.
                        foreach (var colInfo in datasourceResult.OutputColumns)
                        {
                            if (colInfo.IsCarryover && colInfo.ColumnName.Equals(columnInformation.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                foundExisting = true;
                                // If we find an existing carryover column with the same name associate the mappingContext with it
                                colInfo.AssociateMappingContext(mappingContext);
                                break;
                            }
                            if (colInfo.ColumnName.Equals(columnInformation.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                foundExisting = true;
                                // if we find a column with the same name that is not a carryover we need to set the IsCarryover as well and make a note that we need to rename the column
                                colInfo.IsCarryover = true;
                                colInfo.AssociateMappingContext(mappingContext);
                                hasMappedContext = true;
                                break;
                            }
                        }
                        if (!foundExisting)
                        {
                            // The same column instance is removed before its copy is inserted, so
                            // it never appears twice in the outputs.
                            if (datasourceResult.OutputColumns.Contains(columnInformation))
                            {
                                datasourceResult.OutputColumns.Remove((columnInformation));
                            }

                            // The new column is created by the result and filled from the source
                            // column, so it is a separate object from the mapped column.
                            var newColumnInformation = datasourceResult.CreateColumnInformation();
                            newColumnInformation.PopulateFromColumnInformation(columnInformation);
                            newColumnInformation.IsCarryover = true;

                            // If newColumnInformation.ColumnName == existingColumnInformation.ColumnName, we must rename the column.
                            // The new column points at the parameter that now provides the mapping.
                            newColumnInformation.CarryoverDatasourceParameterId = datasourceMapping.DatasourceParameter
                                .DatasourceParameterId;
                            if (hasMappedContext)
                            {
                                newColumnInformation.ColumnName = getUniqueColumnInformationColumnName(columnInformation, datasourceResult);
                            }

                            // Insert the new column after the leading carryover columns
                            var carryoverCount = 0;
                            // Counts only the unbroken run of carryover columns at the start; with
                            // outputs [carryover, carryover, plain, carryover], the count is 2 and
                            // the new column goes at index 2, ahead of the first plain column.
                            for (var i = 0; i < datasourceResult.OutputColumns.Count; i++)
                            {
                                if (!datasourceResult.OutputColumns[i].IsCarryover)
                                {
                                    break;
                                }
                                carryoverCount++;
                            }

                            datasourceResult.OutputColumns.Insert(carryoverCount, newColumnInformation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full addition pass for one result: every datasource parameter's mappings are applied to
        /// it, whatever change triggered the call.
        /// </summary>
        private void handleCarryOverColumnAdditionForResultForAllMappings(IDatasourceResult datasourceResult)
        {
            foreach (var datasourceParameter in DatasourceParameters)
            {
                handleCarryOverColumnAdditionForParameterResult(datasourceParameter, datasourceResult);
            }
        }

        /// <summary>
        /// Linked parameters are skipped. Each mapped context may be swapped for the primary
        /// parameter's info for the same context, and a null from that lookup means the context is
        /// skipped.
        /// </summary>
        private void handleCarryOverColumnAdditionForParameterResult(IDatasourceParameter datasourceParameter, IDatasourceResult datasourceResult)
        {
            if (!datasourceParameter.IsLinkedParameter)
            {
                foreach (IMappedContextInformation mappedContextInfo in datasourceParameter.DatasourceMapping.MappedContexts.Values)
                {
                    // If our column is not part of our primary parameter's md, use the one from here
                    IMappedContextInformation mappedContextInfoToUse = determineIfNeedToUsePrimaryMappedContextInfo(mappedContextInfo);
                    if (mappedContextInfoToUse != null)
                    {
                        handleCarryOverColumnAdditionForResult(datasourceResult, mappedContextInfoToUse);
                    }
                }
            }
        }

        /// <summary>
        /// Sends each mapped column, with its own mapping contexts and the info's owning mapping,
        /// to the per-column addition.
        /// </summary>
        private static void handleCarryOverColumnAdditionForResult(IDatasourceResult datasourceResult, IMappedContextInformation mappedContextInfo)
        {
            foreach (var columnInformation in mappedContextInfo.ColumnInformation)
            {
                handleCarryOverColumnAdditionForResult(datasourceResult, columnInformation, columnInformation.MappingContexts, mappedContextInfo.DatasourceMapping);
            }
        }

        /// <summary>
        /// A primary parameter's info is returned as it is. For another parameter, if the primary
        /// parameter has a context mapping with the same context Id, the primary's mapped info for
        /// that context is returned, or null when the primary has not mapped it. With no primary
        /// parameter, or no context with that Id, the parameter's own info is returned.
        /// </summary>
        private IMappedContextInformation determineIfNeedToUsePrimaryMappedContextInfo(IMappedContextInformation mappedContextInfo)
        {
            if (!mappedContextInfo.DatasourceMapping.DatasourceParameter.PrimaryDatasourceParameter)
            {
                var primaryDatasourceParameter = DatasourceParameters.GetPrimaryDatasourceParameter();
                if (primaryDatasourceParameter != null)
                {
                    foreach (IContextMapping contextMapping in primaryDatasourceParameter.ContextMappings)
                    {
                        if (contextMapping.Context.Id == mappedContextInfo.MappingContext.Id)
                        {
                            return primaryDatasourceParameter.DatasourceMapping.MappedContexts.Contains(contextMapping.Context) ?
                                primaryDatasourceParameter.DatasourceMapping.MappedContexts[contextMapping.Context] : null;
                        }
                    }
                }
            }
            return mappedContextInfo;
        }

        /// <summary>
        /// Runs the all-parameters addition pass on each datasource result of this executable.
        /// </summary>
        private void handleCarryOverColumnAddition(IColumnInformation columnInformation)
        {
            var mappingContexts = columnInformation.MappingContexts;
            foreach (IDatasourceResult datasourceResult in DatasourceResults)
            {
                handleCarryOverColumnAdditionForResultForAllMappings(datasourceResult);                                    
            }
        }

        /// <summary>
        /// Removes or re-points the carryover output column that came from a column no longer
        /// mapped on oldDatasourceParameter. Only the column's first mapping context is considered.
        /// If no other parameter maps a same-named column to that context, or the old parameter is
        /// the primary one, the carryover column is removed; otherwise a column still pointing at
        /// the old parameter is re-pointed to the other parameter.
        /// </summary>
        private void handleCarryOverColumnRemoval(IColumnInformation columnInformation, IMappingContext[] mappingContexts, IDatasourceParameter oldDatasourceParameter)
        {
            if (!oldDatasourceParameter.IsLinkedParameter)
            {
                var removedMappingContext = mappingContexts.Length > 0 ? mappingContexts[0] : null;


                // With no mapping context, this flag starts true, so the search for another
                // parameter is skipped and mappedContextInformation stays null.
                var columnExistsInAnotherParameterDiffThanTheOldOne = removedMappingContext == null; //This is used when we have non primary parameters with the same context mappings
                IMappedContextInformation mappedContextInformation = null;
                
                if (columnExistsInAnotherParameterDiffThanTheOldOne == false)
                {
                    //Check if a column with the same name is mapped to the removedMappingContext on another datasource parameter.

                    foreach (IDatasourceParameter datasourceParameter in DatasourceParameters)
                    {
                        if (datasourceParameter != oldDatasourceParameter)
                        {
                            foreach (IMappedContextInformation mappedContextInformation2 in datasourceParameter.DatasourceMapping.MappedContexts.Values)
                            {
                                IMappedContextInformation mappedContextInfoToUse = determineIfNeedToUsePrimaryMappedContextInfo(mappedContextInformation2);
                                if (mappedContextInfoToUse != null)
                                {
                                    // Names are compared case-insensitively, and the candidate
                                    // column must be mapped to the same removed context, after any
                                    // swap to the primary parameter's info.
                                    if (mappedContextInfoToUse.ColumnInformation.Any(columnInfo => string.Compare(columnInformation.ColumnName, columnInfo.ColumnName, true) == 0 && columnInfo.IsMappedToContext(removedMappingContext)))
                                    {
                                        columnExistsInAnotherParameterDiffThanTheOldOne = true;
                                        // The info found in the loop is recorded, not the primary
                                        // substitute, so re-pointing uses the parameter that owns
                                        // it.
                                        mappedContextInformation = mappedContextInformation2;
                                    }
                                }
                                if (columnExistsInAnotherParameterDiffThanTheOldOne)
                                {
                                    break;
                                }
                            }
                            if (columnExistsInAnotherParameterDiffThanTheOldOne)
                            {
                                break;
                            }
                        }
                    }
                }

                foreach (IDatasourceResult outputResult in DatasourceResults)
                {
                    if (outputResult.CarryoverContexts != null && outputResult.CarryoverContexts.Count > 0 &&
                        outputResult.CarryoverContexts.Contains(removedMappingContext))
                    {
                        // Only a carryover column that has the same name, case-insensitively, and
                        // is mapped to the removed context is affected; when several match, only
                        // the first is handled.
                        var outputColumn = outputResult.OutputColumns.FirstOrDefault(
                            outputColumnInfo =>
                            outputColumnInfo.IsCarryover &&
                            outputColumnInfo.IsMappedToContext(removedMappingContext) &&
                            string.Compare(outputColumnInfo.ColumnName, columnInformation.ColumnName, true) == 0);

                        if (outputColumn != null)
                        {
                            if ((mappedContextInformation == null) || (oldDatasourceParameter == DatasourceParameters.GetPrimaryDatasourceParameter()))
                            {
                                outputResult.OutputColumns.Remove(outputColumn);
                            }
                            else if(Equals(outputColumn.CarryoverDatasourceParameterId, oldDatasourceParameter.DatasourceParameterId))
                            {
                                outputColumn.CarryoverDatasourceParameterId = mappedContextInformation.DatasourceMapping.DatasourceParameter.DatasourceParameterId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handlers for a result's carryover context collection: the sender is matched to its
        /// owning result, and events from collections owned by no result are ignored. An added
        /// context reruns the full addition pass rather than handling only the new context.
        /// </summary>
        private void carryoverContextsMappingContextAdded(object sender, ItemEventArgs<IMappingContext> e)
        {
            var datasourceResult = getDatasourceResultForMappingCollection(sender as GenericCollection<IMappingContext>);
            if (datasourceResult != null)
            {
                handleCarryOverColumnAdditionForResultForAllMappings(datasourceResult);
            }
        }

        private void carryoverContextsMappingContextRemoved(object sender, ItemEventArgs<IMappingContext> e)
        {
            var datasourceResult = getDatasourceResultForMappingCollection(sender as GenericCollection<IMappingContext>);
            if (datasourceResult != null)
            {
                // Only the removed context is taken off; columns that still have other contexts
                // survive.
                removeCarryOverContextForMapping(datasourceResult, e.Item);
            }
        }

        private void carryoverContextsMappingContextReplaced(object sender, ItemReplacedEventArgs<IMappingContext> e)
        {
            var datasourceResult = getDatasourceResultForMappingCollection(sender as GenericCollection<IMappingContext>);
            if (datasourceResult != null)
            {
                // A replacement is treated as a removal of the old context followed by a full
                // addition pass, so the new context's columns are rebuilt.
                removeCarryOverContextForMapping(datasourceResult, e.OldItem);
                handleCarryOverColumnAdditionForResultForAllMappings(datasourceResult);
            }
        }

        private void carryoverContextsMappingContextClearing(object sender, EventArgs e)
        {
            var datasourceResult = getDatasourceResultForMappingCollection(sender as GenericCollection<IMappingContext>);
            if (datasourceResult != null)
            {
                // Clearing drops every carryover column at once. The loop walks backwards so that
                // RemoveAt does not shift the columns still to be visited.
                for (var columnCount = datasourceResult.OutputColumns.Count - 1; columnCount >= 0; columnCount--)
                {
                    if (datasourceResult.OutputColumns[columnCount].IsCarryover)
                    {
                        datasourceResult.OutputColumns.RemoveAt(columnCount);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches the context from each carryover column mapped to it and removes a column only
        /// when no contexts remain; a column mapped to contexts A and B loses A and stays with B.
        /// The loop runs backwards so removals do not skip entries.
        /// </summary>
        private static void removeCarryOverContextForMapping(IDatasourceResult datasourceResult, IMappingContext mappingContext)
        {
            for (var columnCount = datasourceResult.OutputColumns.Count - 1; columnCount >= 0; columnCount--)
            {
                var columnInformation = datasourceResult.OutputColumns[columnCount];
                if (columnInformation.IsCarryover && columnInformation.IsMappedToContext(mappingContext))
                {
                    columnInformation.DisassociateMappingContext(mappingContext);
                    if (columnInformation.MappingContexts.Length == 0)
                    {
                        datasourceResult.OutputColumns.RemoveAt(columnCount);
                    }
                }
            }
        }

        /// <summary>
        /// Appends an increasing suffix until the name matches no output column,
        /// case-insensitively. For a column named Sales with Sales_1 already present, the result is
        /// Sales_2; an existing sales_1 also counts as taken.
        /// </summary>
        private static string getUniqueColumnInformationColumnName(IColumnInformation newColumnInformation, IDatasourceResult datasourceResult)
        {
            var counter = 1;
            var newName = $"{newColumnInformation.ColumnName}_{counter}";
            var previousNameCheck = false;
            while (!previousNameCheck)
            {
                previousNameCheck = datasourceResult.OutputColumns.All(t => String.Compare(t.ColumnName, newName, true) != 0);
                if (!previousNameCheck)
                {
                    counter++;
                    newName = $"{newColumnInformation.ColumnName}_{counter}";
                }
            }

            return newName;
        }

        /// <summary>
        /// Matches by reference, so only the exact collection instance a result owns is found;
        /// returns null when none owns it.
        /// </summary>
        private IDatasourceResult getDatasourceResultForMappingCollection(GenericCollection<IMappingContext> collection)
        {
            foreach (IDatasourceResult datasourceResult in DatasourceResults)
            {
                if (datasourceResult.CarryoverContexts == collection)
                {
                    return datasourceResult;
                }
            }
            return null;
        }

        #region TaskItem support

        /// <summary>
        /// Task item changes are mirrored into the parent workflow only while this executable is
        /// part of a workflow.
        /// </summary>
        private void taskItems_TaskItemAdded(object sender, TaskItemEventArgs e)
        {
            if (IsPartOfWorkflow)
            {
                addTaskItemToParentWorkflow(e.TaskItem);
            }
        }

        private void taskItems_TaskItemRemoving(object sender, TaskItemEventArgs e)
        {
            if (IsPartOfWorkflow)
            {
                removeTaskItemFromParentWorkflow(e.TaskItem);
            }
        }

        /// <summary>
        /// Every task item's workflow copies are removed before the clear, walking from the end of
        /// the list.
        /// </summary>
        private void taskItems_TaskItemsClearing(object sender, EventArgs e)
        {
            if (IsPartOfWorkflow)
            {
                for (var taskItemCount = TaskItems.Count - 1; taskItemCount >= 0; taskItemCount--)
                {
                    removeTaskItemFromParentWorkflow(TaskItems[taskItemCount]);
                }
            }
        }

        /// <summary>
        /// Adds a wrapped copy only when no workflow task item has the same Id, so repeated
        /// additions do not duplicate it.
        /// </summary>
        private void addTaskItemToParentWorkflow(ITaskItem taskItem)
        {
            var workflowAlreadyHasTaskItem = Workflow.GetTaskItems().Cast<ITaskItem>().Any(workflowTaskItem => workflowTaskItem.Id == taskItem.Id);
            if (!workflowAlreadyHasTaskItem)
            {
                var workflowTaskItem = new WorkflowTaskItem(taskItem);
                Workflow.GetTaskItems().Add(workflowTaskItem);
            }
        }

        /// <summary>
        /// Looks the item up by Id and keeps removing until the lookup yields null, so every
        /// workflow entry with that Id is removed, not just the first.
        /// </summary>
        private void removeTaskItemFromParentWorkflow(ITaskItem taskItem)
        {
            ITaskItem workflowTaskItem = Workflow.GetTaskItems()[taskItem.Id];
            while (workflowTaskItem != null)
            {
                Workflow.GetTaskItems().Remove(workflowTaskItem);
                workflowTaskItem = Workflow.GetTaskItems()[taskItem.Id];
            }
        }

        /// <summary>
        /// Mirrors all current task items into the parent workflow; items already present by Id are
        /// skipped.
        /// </summary>
        private void addWorkflowTaskItems()
        {
            if (IsPartOfWorkflow)
            {
                for (var taskItemCounter = 0; taskItemCounter < TaskItems.Count; taskItemCounter++)
                {
                    addTaskItemToParentWorkflow(TaskItems[taskItemCounter]);
                }
            }
        }

        /// <summary>
        /// Removes every workflow entry whose Id matches one of this executable's task items,
        /// walking backwards through the list.
        /// </summary>
        private void removeWorkflowTaskItems()
        {
            if (IsPartOfWorkflow)
            {
                for (var taskItemCounter = TaskItems.Count - 1; taskItemCounter >= 0; taskItemCounter--)
                {
                    removeTaskItemFromParentWorkflow(TaskItems[taskItemCounter]);
                }
            }
        }

        #endregion
    }
}
