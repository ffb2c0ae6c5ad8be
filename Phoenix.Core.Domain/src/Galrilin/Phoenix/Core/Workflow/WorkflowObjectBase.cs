/*
 * Base class for workflow objects. A workflow holds a list of step identifiers and a diagram, and
 * keeps the two aligned with each step's parameter mappings. Steps are resolved through the object
 * browser service each time they are needed. Adding, removing and moving steps all pass through a
 * step-change flag. Derived classes raise that flag temporarily through the internal add and
 * remove helpers. Execution goes through a fresh WorkflowExecutor each time, and every step on the
 * execution path is marked Unchangeable under a path id until that same path finishes. The class
 * can also route parameters that read external datasource results or data-folder worksheets
 * through source passthrough steps, and undo that routing. Locking goes through a LockManager,
 * cascades to lockable children and writes an audit entry for each attempt.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Microsoft.Practices.ServiceLocation;
using Galrilin.Phoenix.Core.Analytics;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Objects.Locking;
using Galrilin.Phoenix.Core.Objects.Locking.Auditing;
using Galrilin.Phoenix.Core.Objects.Locking.Exceptions;
using Galrilin.Phoenix.Core.Plotting;
using Galrilin.Phoenix.Core.Printing;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Workflow
{
    [Serializable]
    [DisplayProperties]
    [PlotDefinitionSupport(false)]
    public abstract class WorkflowObjectBase : OperationalObjectBase, IWorkflow, IDiagramInformationProvider, IVirtualResultProvider, ISuspendableOperation, ISelectiveLinkedParameterSupport, ILockable
    {
        /// <summary>
        /// The workflow's own diagram. AddExecutable merges a clone of each step's diagram objects
        /// and connectors into it, and RemoveExecutable and MoveExecutable take them out again. Its
        /// ModifiedChanged event feeds Modified and the repository save flag.
        /// </summary>
        private DiagramInformation workflowDiagramInformation;
        /// <summary>
        /// Identifiers of the steps, stored without version; Contains and Remove are always called
        /// with the versionless form. Steps, StepIds and GetInitialSteps read it in insertion
        /// order, and its Modified flag is part of the workflow's Modified.
        /// </summary>
        private ObjectIdentifierCollection stepIds;
        /// <summary>
        /// Diagram object for the workflow's external inputs. It is created in the constructor, or
        /// after deserialization when it was not restored.
        /// </summary>
        private WorkflowInputDiagramObject externalInputDiagramObject;
        private bool isSuspended;
        /// <summary>
        /// Gate for AddExecutable and RemoveExecutable: AddExecutable throws while it is false.
        /// AddInternalExecutable, RemoveInternalExecutable and InitializeExecutableObject set it to
        /// true for a single call and restore the saved value in a finally block.
        /// </summary>
        private bool allowStepChanges;
        private bool allowLinkedParameters = true;
        private bool allowGroupByResultsExecutables = true;
        /// <summary>
        /// Created lazily by the LockManager property; read it only through that property so it is
        /// never null.
        /// </summary>
        private LockManager _lockManager;
        [NonSerialized]
        private static int workflowImageIndex = -1;
        [NonSerialized]
        private static readonly string _executionPlanOutputPath = ConfigurationManager.AppSettings["executionPlanOutputPath"];
        [NonSerialized]
        private bool postStatusToMainForm = true;
        public bool ShowNlmeStatusWindow { get; set; } = true;

        [field: NonSerialized]
        private event ExecutableEventHandler stepAdded;

        [field: NonSerialized]
        private event ExecutableEventHandler stepRemoved;

        [field: NonSerialized]
        private event CancelExecutableEventHandler executingStep;

        [field: NonSerialized]
        private event ExecutableEventHandler executedStep;

        [field: NonSerialized]
        private event SuspendStateChangedEventHandler suspendStateChanged;

        static WorkflowObjectBase()
        {
            ResourceUtils.GetPictureFromResource(typeof(WorkflowObjectBase), "Galrilin.Phoenix.Core.Workflow.Images.checkBox.png");
        }

        protected WorkflowObjectBase()
            : this(Guid.NewGuid())
        {
        }

        protected WorkflowObjectBase(Guid id)
            : base(id)
        {
            // While a deserializing constructor chain is running, the external inputs diagram
            // object is not built here; PerformDeserializationComplete builds it if the serialized
            // data did not restore it.
            if (!Deserializing)
            {
                initializeExternalSourcesDiagramObject();
            }
        }

        /// <summary>
        /// The base restores the fields. Event wiring waits until PerformDeserializationComplete,
        /// because DelayAddingEventsOnDeserialization returns true.
        /// </summary>
        protected WorkflowObjectBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        [ObjectImageIndex]
        public static int WorkflowImageIndex
        {
            get
            {
                // The image is loaded on the first read only; later reads return the cached index.
                if (workflowImageIndex == -1)
                {
                    workflowImageIndex = ResourceUtils.GetImageFromResource(typeof(WorkflowObjectBase), "Galrilin.Phoenix.Core.Workflow.Images.workflow.png");
                }
                return workflowImageIndex;
            }
        }

        [PaletteItemName]
        public static string WorkflowObjectType => "Workflow";

        [PaletteItemDescription]
        public static ResourceString WorkflowObjectTypeDescription => ResourceStringHelper.GetWorkflowResourceString("workflow.object.type.description");

        [PaletteItemCaption]
        public static ResourceString WorkflowObjectTypeName => ResourceStringHelper.GetWorkflowResourceString("workflow.object.name");

        /// <summary>
        /// Uses a new executor for each call and returns a read-only list of threads covering the
        /// whole workflow.
        /// </summary>
        public IList<IWorkflowThread> DetermineExecutionPath()
        {
            var executor = new WorkflowExecutor();
            return executor.DetermineExecutionPath(this).Cast<IWorkflowThread>().ToList().AsReadOnly();
        }

        /// <summary>
        /// Computes the threads starting from a single executable. processToEnd is passed to the
        /// executor unchanged.
        /// </summary>
        public IList<IWorkflowThread> DetermineExecutionPath(IExecutable startingExecutable, bool processToEnd)
        {
            var executor = new WorkflowExecutor();
            var threads = new List<IWorkflowThread>();
            threads.AddRange(executor.DetermineExecutionPath(this, new[] { startingExecutable }, processToEnd));
            return threads.AsReadOnly();
        }

        /// <summary>
        /// Licensed only when the base allows it and every resolvable step is licensed; an empty
        /// workflow depends on the base alone.
        /// </summary>
        public override bool IsLicensedToExecute => base.IsLicensedToExecute && areAllStepsLicensedToExecute();

        public override bool Modified
        {
            // The workflow counts as modified when the base flag, the diagram or the step list is
            // dirty, so a diagram-only edit still shows as a change.
            get => base.Modified || workflowDiagramInformation.Modified || stepIds.Modified;
            set
            {
                // Setting false also clears the diagram and step-list flags so that the getter can
                // return false. Setting true only touches the base flag, and the other two keep
                // their own state.
                if (!value)
                {
                    workflowDiagramInformation.Modified = stepIds.Modified = false;
                }
                base.Modified = value;
            }
        }

        /// <summary>
        /// Returns true only when every step that resolves can execute remotely and is not busy.
        /// Unresolvable ids are skipped, the loop stops at the first failure, and a workflow with
        /// no steps returns true.
        /// </summary>
        public override bool CanExecuteRemotely()
        {
            var canExecute = true;
            foreach (var id in StepIds)
            {
                var step = ServiceManager.ObjectBrowserService.GetObject<IExecutable>(id, this);
                if (step != null)
                {
                    canExecute &= step.CanExecuteRemotely() && !step.IsBusy();
                }
                if (!canExecute)
                {
                    break;
                }
            }
            return canExecute;
        }

        public DiagramInformation WorkflowDiagramInformation => workflowDiagramInformation;

        public WorkflowInputDiagramObject ExternalSourcesDiagramObject => externalInputDiagramObject;

        protected override bool SupportsMappingTaskItems => false;

        public virtual bool WorkflowValidation => false;

        bool ISelectiveLinkedParameterSupport.IncludeParameter(IParameter parameter)
        {
            // Delegates to the virtual hook so that derived workflows decide which parameters are
            // included.
            return DetermineIfParameterShouldBeIncluded(parameter);
        }

        public void ConnectExternalSourcesIntoPassthroughs(bool processSubWorkflows)
        {
            // Public entry point; the guards and the sub-workflow recursion live in
            // PerformConnectExternalInputs.
            PerformConnectExternalInputs(processSubWorkflows);
        }

        public bool CanConnectExternalSources
        {
            get
            {
                // True when at least one parameter that reads an external datasource result, or a
                // data-folder worksheet, is owned by something other than a source passthrough.
                // Results are scanned first, and worksheets only when no result qualifies. With no
                // external usages the answer is false.
                var foundUnparented = false;
                var datasourceResults = getExternalResults();
                foreach (var list in datasourceResults.Values)
                {
                    foreach (var datasource in list)
                    {
                        // A usage already owned by a passthrough counts as connected and does not
                        // make connecting possible.
                        if (!(datasource.Id.GetOwner() is ISourcePassthrough))
                        {
                            foundUnparented = true;
                            break;
                        }
                    }
                    if (foundUnparented)
                    {
                        break;
                    }
                }
                

                if (!foundUnparented)
                {
                    var externalWorksheetParameters = getExternalWorksheets();
                    foreach (var list in externalWorksheetParameters.Values)
                    {
                        foreach (var parameter in list)
                        {
                            if (!(parameter.Id.GetOwner() is ISourcePassthrough))
                            {
                                foundUnparented = true;
                                break;
                            }
                        }
                        if (foundUnparented)
                        {
                            break;
                        }
                    }
                }
                return foundUnparented;
            }
        }

        public void DisconnectExternalSourcesIntoPassthroughs(bool processSubWorkflows)
        {
            PerformDisconnectExternalInputs(processSubWorkflows);
        }

        public bool CanDisconnectExternalSources
        {
            get
            {
                // Uses the same passthrough selection that PerformDisconnectExternalInputs acts
                // on, so true means disconnecting would remove at least one passthrough.
                var foundDisconnected = getExternalLinkedSourcePassthroughs().Count > 0;
                return foundDisconnected;
            }
        }

        protected virtual void PerformConnectExternalInputs(bool processSubWorkflows)
        {
            // Does nothing unless the step list may change and the steps are visible; the default
            // DetermineAreStepsHidden hides them. Otherwise AddExecutable, which is called when a
            // passthrough is created, would throw.
            if (AllowStepListChanges && !AreStepsHidden)
            {
                if (processSubWorkflows)
                {
                    // Sub-workflows are processed first, so each one gets its own passthroughs
                    // before this workflow scans its direct steps.
                    foreach (var step in Steps)
                    {
                        var subWorkflow = step as IWorkflow;
                        if (subWorkflow != null && subWorkflow.AllowStepListChanges && !subWorkflow.AreStepsHidden)
                        {
                            subWorkflow.ConnectExternalSourcesIntoPassthroughs(processSubWorkflows);
                        }
                    }
                }

                // Worksheets are connected before datasource results.
                handleExternalWorksheetPassthroughConnections();
                handleExternalDatasourceResultPassthroughConnection();
            }
        }

        /// <summary>
        /// For each external datasource result, finds or creates a passthrough and reattaches every
        /// using parameter to the passthrough's output. Input then flows from the result, through
        /// the passthrough, into the steps.
        /// </summary>
        private void handleExternalDatasourceResultPassthroughConnection()
        {
            var datasourceResults = getExternalResults();
            foreach (var resultId in datasourceResults.Keys)
            {
                var datasources = datasourceResults[resultId];
                var passthrough = findOrCreateSourcePassthrough(resultId);
                foreach (var parameter in datasources)
                {
                    // Parameters of passthroughs themselves are skipped, so a passthrough never
                    // feeds itself.
                    if (!(parameter.Executable is ISourcePassthrough))
                    {
                        parameter.AttachExecutables(passthrough.OutputResult);
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the first step that is a passthrough whose InputResult is this datasource result
        /// and whose columns match by name. Otherwise it creates a passthrough captioned after the
        /// result and adds it as a step.
        /// </summary>
        private ISourcePassthrough findOrCreateSourcePassthrough(IDatasourceResultId resultId)
        {
            ISourcePassthrough sourcePassthrough = null;

            foreach (IExecutable step in Steps)
            {
                var passthrough = step as ISourcePassthrough;
                var dataSource = resultId.GetDatasourceResult();
                if (passthrough != null && passthrough.InputResult == dataSource)
                {
                    if (doAllColumnsMatch(passthrough, dataSource))
                    {
                        sourcePassthrough = passthrough;
                    }
                }
                if (sourcePassthrough != null)
                {
                    break;
                }
            }

            if (sourcePassthrough == null)
            {
                sourcePassthrough = ServiceManager.ObjectBrowserService.CreateInterfaceInstance<ISourcePassthrough>();
                // The caption and name come from the datasource result, adjusted by ObjectUtils
                // against the names already in this workflow.
                ObjectUtils.SetObjectDisplayCaptionAndName(sourcePassthrough, (string)resultId.GetDatasourceResult().Caption, this);
                AddExecutable(sourcePassthrough);
                
                var  parameterFound = false;
                // After the new passthrough is added, the workflow's DatasourceParameters are
                // searched for the WorkflowParameter that wraps the passthrough's own parameter.
                // The external result is attached there, and the search stops at the first match.
                foreach (IDatasourceParameter datasourceParameter in DatasourceParameters)
                {
                    var workflowParameter = datasourceParameter as WorkflowParameter;
                    if (workflowParameter != null && workflowParameter.ExecutableParameter.Executable == sourcePassthrough)
                    {
                        workflowParameter.AttachExecutables(resultId.GetResult());
                        parameterFound = true;
                        break;
                    }
                    if (parameterFound)
                    {
                        break;
                    }
                }
            }
            return sourcePassthrough;
        }

        /// <summary>
        /// Name-only comparison, case-insensitive in the current culture. Each output column of the
        /// result must appear among the passthrough's column definitions, and each definition must
        /// appear among the output columns. Duplicates and order are ignored.
        /// </summary>
        private static bool doAllColumnsMatch(ISourcePassthrough passthrough, IDatasourceResult dsResult)
        {
            var isMatched = true;
            var definitions = passthrough.ColumnDefinitions;
            // Example: definitions {ID, Time} against outputs {id, time, dv} fail at "dv", which
            // no definition names. Definitions {ID, Time, Conc} against outputs {id, time} fail at
            // "Conc" on the first pass. A result with no output columns skips the loop and matches
            // any definitions.
            for (var outputIndex = 0; outputIndex < dsResult.OutputColumns.Count; outputIndex++)
            {
                var outputInformation = dsResult.OutputColumns[outputIndex];
                var found = false;
                for (var inputIndex = 0; inputIndex < definitions.Length; inputIndex++)
                {
                    var colMatch = false;
                    var column = definitions[inputIndex];
                    if (column.ColumnName.Equals(outputInformation.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        found = true;
                    }
                    // Each definition is checked against every output column, not only the current
                    // one. One definition with no counterpart makes the whole comparison false at
                    // once.
                    for (var outputSubIndex = 0; outputSubIndex < dsResult.OutputColumns.Count; outputSubIndex++)
                    {
                        var outputSubInformation = dsResult.OutputColumns[outputSubIndex];
                        if (column.ColumnName.Equals(outputSubInformation.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            colMatch = true;
                            break;
                        }
                    }
                    if (!colMatch)
                    {
                        found = false;
                        isMatched = false;
                        break;
                    }
                }
                if (!found)
                {
                    isMatched = false;
                    break;
                }
            }

            return isMatched;
        }

        /// <summary>
        /// Same two-way, case-insensitive name comparison as the result overload, using the
        /// worksheet's columns in place of output columns. A worksheet with no columns matches
        /// anything.
        /// </summary>
        private static bool doAllColumnsMatch(ISourcePassthrough passthrough, IWorksheet worksheet)
        {
            var isMatched = true;
            var definitions = passthrough.ColumnDefinitions;
            for (var outputIndex = 0; outputIndex < worksheet.Columns.Count; outputIndex++)
            {
                var column = worksheet.Columns[outputIndex];
                var found = false;
                for (var inputIndex = 0; inputIndex < definitions.Length; inputIndex++)
                {
                    var colMatch = false;
                    var datalinkColumn = definitions[inputIndex];
                    if (datalinkColumn.ColumnName.Equals(column.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        found = true;
                    }
                    for (var outputSubIndex = 0; outputSubIndex < worksheet.Columns.Count; outputSubIndex++)
                    {
                        var outputSubInformation = worksheet.Columns[outputSubIndex];
                        if (datalinkColumn.ColumnName.Equals(outputSubInformation.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            colMatch = true;
                            break;
                        }
                    }
                    if (!colMatch)
                    {
                        found = false;
                        isMatched = false;
                        break;
                    }
                }
                if (!found)
                {
                    isMatched = false;
                    break;
                }
            }

            return isMatched;
        }

        /// <summary>
        /// Groups the direct steps' parameters, datasource and grouped alike, by the datasource
        /// result they are mapped to, counting only results whose producing executable is outside
        /// this workflow. Grouping relies on the equality of the result ids as dictionary keys.
        /// </summary>
        private Dictionary<IDatasourceResultId, List<IParameter>> getExternalResults()
        {
            var datasourceResults = new Dictionary<IDatasourceResultId, List<IParameter>>();
            foreach (var step in Steps)
            {
                foreach (var datasource in step.DatasourceParameters)
                {
                    var resultId = datasource.MappedResultId as IDatasourceResultId;
                    if (resultId != null && !resultId.GetExecutable().IsDescendentOf(this))
                    {
                        if (!datasourceResults.ContainsKey(resultId))
                        {
                            datasourceResults[resultId] = new List<IParameter>();
                        }
                        datasourceResults[resultId].Add(datasource);
                    }
                }
                foreach (var group in step.ParameterGroups)
                {
                    foreach (var parameter in group)
                    {
                        var resultId = parameter.MappedResultId as IDatasourceResultId;
                        if (resultId != null && !resultId.GetExecutable().IsDescendentOf(this))
                        {
                            if (!datasourceResults.ContainsKey(resultId))
                            {
                                datasourceResults[resultId] = new List<IParameter>();
                            }
                            datasourceResults[resultId].Add(parameter);
                        }
                    }
                }
            }
            return datasourceResults;
        }

        /// <summary>
        /// Worksheet counterpart of handleExternalDatasourceResultPassthroughConnection: each
        /// external worksheet gets a passthrough, and every usage outside a passthrough is
        /// reattached to that passthrough's output.
        /// </summary>
        private void handleExternalWorksheetPassthroughConnections()
        {
            var worksheetResults = getExternalWorksheets();
            foreach (var worksheet in worksheetResults.Keys)
            {
                var usages = worksheetResults[worksheet];
                var passthrough = findOrCreateSourcePassthrough(worksheet);
                foreach (var parameter in usages)
                {
                    if (!(parameter.Executable is ISourcePassthrough))
                    {
                        parameter.AttachExecutables(passthrough.OutputResult);
                    }
                }
            }
        }

        /// <summary>
        /// Collects parameters of the direct steps that are not mapped to an internal source and
        /// whose input is a worksheet under the repository's data folder, keyed by worksheet.
        /// </summary>
        private Dictionary<IWorksheet, List<IParameter>> getExternalWorksheets()
        {
            var worksheetResults = new Dictionary<IWorksheet, List<IParameter>>();
            foreach (var step in Steps)
            {
                foreach (var datasource in step.DatasourceParameters)
                {
                    if (!datasource.IsMappedToInternalSource)
                    {
                        var worksheet = datasource.InputObject as IWorksheet;
                        if (worksheet != null && worksheet.IsDescendentOf(Repository.GetDataFolderObject()))
                        {
                            if (!worksheetResults.ContainsKey(worksheet))
                            {
                                worksheetResults[worksheet] = new List<IParameter>();
                            }
                            worksheetResults[worksheet].Add(datasource);
                        }
                    }
                }
                foreach (var group in step.ParameterGroups)
                {
                    foreach (var parameter in group)
                    {
                        if (!parameter.IsMappedToInternalSource)
                        {
                            var worksheet = parameter.InputObject as IWorksheet;
                            if (worksheet != null && worksheet.IsDescendentOf(Repository.GetDataFolderObject()))
                            {
                                if (!worksheetResults.ContainsKey(worksheet))
                                {
                                    worksheetResults[worksheet] = new List<IParameter>();
                                }
                                worksheetResults[worksheet].Add(parameter);
                            }
                        }
                    }
                }
            }
            return worksheetResults;
        }


        /// <summary>
        /// Only the first passthrough whose InputObject equals the worksheet is considered. When
        /// its columns differ from the worksheet's, the search stops and a new passthrough is
        /// created; the result overload keeps searching instead.
        /// </summary>
        private ISourcePassthrough findOrCreateSourcePassthrough(IWorksheet worksheet)
        {
            ISourcePassthrough sourcePassthrough = null;

            foreach (IExecutable step in Steps)
            {
                var passthrough = step as ISourcePassthrough;
                if (passthrough != null && Equals(passthrough.InputObject, worksheet))
                {
                    if (!doAllColumnsMatch(passthrough, worksheet))
                    {
                        break;
                    }
                    sourcePassthrough = passthrough;
                    break;
                }
            }

            if (sourcePassthrough == null)
            {
                sourcePassthrough = ServiceManager.ObjectBrowserService.CreateInterfaceInstance<ISourcePassthrough>();
                // New passthroughs take the worksheet's name, adjusted against the names already
                // in the workflow. Their InputObject is set only after they have been added as
                // steps.
                ObjectUtils.SetObjectDisplayCaptionAndName(sourcePassthrough, worksheet.Name, this);
                AddExecutable(sourcePassthrough);

                sourcePassthrough.InputObject = worksheet;
            }
            return sourcePassthrough;
        }

        /// <summary>
        /// Reverses PerformConnectExternalInputs under the same guards. Sub-workflows are
        /// disconnected first, then this workflow's qualifying passthroughs are remapped and
        /// removed.
        /// </summary>
        protected virtual void PerformDisconnectExternalInputs(bool disconnectSubWorkflows)
        {
            if (AllowStepListChanges && !AreStepsHidden)
            {
                if (disconnectSubWorkflows)
                {
                    foreach (var step in Steps)
                    {
                        var subWorkflow = step as IWorkflow;
                        if (subWorkflow != null && subWorkflow.AllowStepListChanges && !subWorkflow.AreStepsHidden)
                        {
                            subWorkflow.DisconnectExternalSourcesIntoPassthroughs(disconnectSubWorkflows);
                        }
                    }
                }

                var passthroughs = getExternalLinkedSourcePassthroughs();
                handlePassthroughRemapping(passthroughs);
            }
        }

        /// <summary>
        /// Selects passthrough steps that read a worksheet with matching columns. It also selects
        /// those that read a datasource result with matching columns, for which
        /// ObjectUtils.SameWorkflows reports that the passthrough's input parameter and input
        /// result are not in the same workflow.
        /// </summary>
        private List<ISourcePassthrough> getExternalLinkedSourcePassthroughs()
        {
            var passthroughs = new List<ISourcePassthrough>();
            foreach (var step in Steps)
            {
                var passthrough = step as ISourcePassthrough;
                if (passthrough != null)
                {
                    if (passthrough.InputObject is IWorksheet && doAllColumnsMatch(passthrough, passthrough.InputObject as IWorksheet))
                    {
                        passthroughs.Add(passthrough);
                    }
                    else if (passthrough.InputResult is IDatasourceResult && doAllColumnsMatch(passthrough, passthrough.InputResult as IDatasourceResult) && !ObjectUtils.SameWorkflows(passthrough.InputParameter, passthrough.InputResult))
                    {
                        passthroughs.Add(passthrough);
                    }
                }
            }

            return passthroughs;
        }

        /// <summary>
        /// Two passes. First, every parameter fed by a passthrough's output is reattached to the
        /// passthrough's own source: the worksheet if InputObject is set, otherwise the input
        /// result. Only then are the passthroughs removed. RemoveExecutable clears the input of any
        /// parameter still depending on a removed step's results, so the remapping has to come
        /// first.
        /// </summary>
        private void handlePassthroughRemapping(List<ISourcePassthrough> sourcePassthroughs)
        {
            foreach (var sourcePassthrough in sourcePassthroughs)
            {
                // Iterates over a copy, so changes that reattaching makes to DependentParameters
                // cannot disturb the loop. Ids that no longer resolve to a parameter are skipped.
                foreach (IParameterId usage in new List<IParameterId>(sourcePassthrough.OutputResult.DependentParameters))
                {
                    if (usage.GetParameter() != null)
                    {
                        if (sourcePassthrough.InputObject != null)
                        {
                            usage.GetParameter().AttachExecutables(sourcePassthrough.InputObject);
                        }
                        else if (sourcePassthrough.InputResult != null)
                        {
                            usage.GetParameter().AttachExecutables(sourcePassthrough.InputResult);
                        }
                    }
                }
            }

            foreach (var sourcePassthrough in sourcePassthroughs)
            {
                RemoveExecutable(sourcePassthrough);
            }
        }


        /// <summary>
        /// Lets derived workflows add steps even when the step list is locked for users. Source
        /// resolution is on by default.
        /// </summary>
        protected bool AddInternalExecutable(IExecutable executable)
        {
            return AddInternalExecutable(executable, true);
        }

        protected bool AddInternalExecutable(IExecutable executable, bool autoResolveSources)
        {
            bool value;
            // The flag is saved and restored in finally, so an exception from AddExecutable cannot
            // leave the step list unlocked.
            var saveAllowChanges = allowStepChanges;
            try
            {
                allowStepChanges = true;
                value = AddExecutable(executable, autoResolveSources);
            }
            finally
            {
                allowStepChanges = saveAllowChanges;
            }

            return value;
        }

        /// <summary>
        /// Removal counterpart of AddInternalExecutable, with the same save, raise and restore of
        /// the step-change flag.
        /// </summary>
        protected bool RemoveInternalExecutable(IExecutable executable)
        {
            bool value;
            var saveAllowChanges = allowStepChanges;
            try
            {
                allowStepChanges = true;
                value = RemoveExecutable(executable);
            }
            finally
            {
                allowStepChanges = saveAllowChanges;
            }

            return value;
        }

        /// <summary>
        /// Called once from InitializeExecutableObject, with step changes allowed and the object
        /// browser copy cache locked, so steps can be added here with AddExecutable.
        /// </summary>
        protected virtual void CreateInitialWorkflowSteps()
        {
        }

        /// <summary>
        /// Steps are hidden by default, which turns connecting and disconnecting external sources
        /// into no-ops until a derived class overrides this.
        /// </summary>
        protected virtual bool DetermineAreStepsHidden()
        {
            return true;
        }

        /// <summary>
        /// When false, OnExecuting, OnExecuted and the executor events leave the steps' execution
        /// states untouched.
        /// </summary>
        protected virtual bool UpdateExecutionPathStatesOnExecution => true;
       
        /// <summary>
        /// Read once by InitializeExecutableObject to seed the step-change flag.
        /// </summary>
        protected virtual bool GetInitialAllowStepChangesValue()
        {
            return false;
        }

        /// <summary>
        /// Read once by InitializeExecutableObject to seed allowLinkedParameters.
        /// </summary>
        protected virtual bool GetInitialAllowLinkedParametersValue()
        {
            return true;
        }

        /// <summary>
        /// By default a parameter is included exactly when linked parameters are allowed, whatever
        /// the parameter is.
        /// </summary>
        protected virtual bool DetermineIfParameterShouldBeIncluded(IParameter parameter)
        {
            return allowLinkedParameters;
        }

        /// <summary>
        /// Runs the whole workflow on a new executor and moves a failure into executionResult. A
        /// validation failure appends its validation results, creating the list when it is null.
        /// Any other failure calls Fail with the executor's message and exception. Success leaves
        /// executionResult unchanged.
        /// </summary>
        protected override void PerformExecute(ExecutionResult executionResult)
        {
            var executor = createWorkflowExecutor();

            WorkflowThreadExecutionResult result;
            try
            {
                result = executor.ExecuteWorkflow(this);
            }
            finally
            {
                // Detaches the step event relays even when ExecuteWorkflow throws.
                removeWorkflowExecutorEvents(executor);
            }

            if (!result.Result)
            {
                if (result.ExecutableResult.FailedValidation)
                {
                    if (executionResult.ValidationResults == null)
                    {
                        executionResult.ValidationResults = new List<ValidationResult>(result.ExecutableResult.ValidationResults);
                    }
                    else
                    {
                        executionResult.ValidationResults.AddRange(result.ExecutableResult.ValidationResults);
                    }
                }
                else
                {
                    executionResult.Fail(result.ExecutableResult.ErrorMessage, result.ExecutableResult.Exception);
                }
            }

        }

        /// <summary>
        /// A project root accepts only the workflow it names as its starting workflow. Another
        /// workflow accepts it only when both have the same IsTemplate value. Every other parent is
        /// refused.
        /// </summary>
        protected override bool DetermineCanBeParentedTo(IObject newParent)
        {
            var project = newParent as ProjectRootObject;
            var ok = project != null && project.StartingWorkflowId == Id;
            if (!ok && newParent is IWorkflow)
            {
                ok = ((IWorkflow) newParent).IsTemplate == IsTemplate;
            }

            return ok;
        }

        protected override bool DelayAddingEventsOnDeserialization => true;

        /// <summary>
        /// Finishes what the serialization constructor deferred. It hooks the Children events,
        /// restores the external inputs diagram object and drops invalid diagram objects. It then
        /// rewires the Modified handlers and removes stale connectors, parameters and results.
        /// </summary>
        protected override void PerformDeserializationComplete()
        {
            base.PerformDeserializationComplete();
            Children.ObjectAdded += stepObjectAdded;
            Children.ObjectRemoved += stepObjectRemoved;
            if (externalInputDiagramObject == null)
            {
                initializeExternalSourcesDiagramObject();
            }
            // Resolves each executable diagram object's step before invalid objects are removed.
            // The null-conditional makes the count null when the diagram or its objects are
            // missing, and the comparison with null is false, so the loop does not run.
            for (var index = 0; index < workflowDiagramInformation?.DiagramObjects?.Count; index++)
            {
                if (workflowDiagramInformation.DiagramObjects[index] is ExecutableDiagramObject)
                {
                    ((ExecutableDiagramObject) workflowDiagramInformation.DiagramObjects[index]).GetExecutable();
                }
            }
            workflowDiagramInformation?.DiagramObjects?.RemoveInvalidObjects();
            if (stepIds != null)
            {
                stepIds.ModifiedChanged += stepIdsModifiedChanged;
            }
            if (workflowDiagramInformation != null)
            {
                // Resets the diagram flag before its handler is attached, so loading does not mark
                // the workflow or repository as changed.
                workflowDiagramInformation.Modified = false;
                workflowDiagramInformation.ModifiedChanged += workflowDiagramInformation_ModifiedChanged;
            }
            // Order matters: connectors whose parameter is now mapped elsewhere go first, then
            // linked parameters and results that lost their child, then connectors whose parameter
            // no longer resolves.
            clearStaleConnectors();
            ClearStaleParameters();
            ClearStaleResults();
            updateConnectors();
        }

        /// <summary>
        /// Removes executable connectors whose parameter id no longer resolves to a parameter.
        /// Stale ones are collected first and removed after the enumeration. Each executable
        /// diagram object is then asked to repair itself.
        /// </summary>
        private void updateConnectors()
        {
            if (WorkflowDiagramInformation != null && WorkflowDiagramInformation.Connectors != null)
            {
                var staleConnectors = new List<Connector>();
                foreach (var connector in WorkflowDiagramInformation.Connectors)
                {
                    var conn = connector as ExecutableConnector;
                    if (conn?.ParameterId is IParameterId && ((IParameterId)conn.ParameterId).GetParameter() == null)
                    {
                        staleConnectors.Add(conn);
                    }
                }
                foreach (var staleConnector in staleConnectors)
                {
                    WorkflowDiagramInformation.Connectors.Remove(staleConnector);
                }

                for (int i = 0; i < workflowDiagramInformation.DiagramObjects.Count; i++)
                {
                    if (workflowDiagramInformation.DiagramObjects[i] is ExecutableDiagramObject)
                    {
                        ((ExecutableDiagramObject)workflowDiagramInformation.DiagramObjects[i]).FixDiagram();
                    }
                }
            }
        }

        /// <summary>
        /// Removes linked parameters whose ChildParameter is null, first from each parameter group
        /// and then from DatasourceParameters. Linked parameters must be WorkflowParameter
        /// instances, or the cast throws.
        /// </summary>
        public void ClearStaleParameters()
        {
            var staleParameters = new List<IParameter>();

            // Walks backwards and clamps the next index to Count - 1, so a collection that shrank
            // stays in range. Example: index 5 on a group list that dropped to three entries
            // continues at index 2.
            for (int index = ParameterGroups.Count - 1; index >= 0;)
            {
                staleParameters.Clear();
                var parameterGroup = ParameterGroups[index];
                for (int paramIndex = parameterGroup.Count - 1; paramIndex >= 0;)
                {
                    var parameter = parameterGroup[paramIndex];
                    if (parameter.IsLinkedParameter && ((WorkflowParameter)parameter).ChildParameter == null)
                    {
                        staleParameters.Add(parameter);
                    }
                    paramIndex = Math.Min(paramIndex - 1, parameterGroup.Count - 1);
                }

                foreach (IParameter staleParameter in staleParameters)
                {
                    parameterGroup.Remove(staleParameter);
                }

                // A group is dropped only when this pass emptied it; groups that were already
                // empty stay.
                if (staleParameters.Count > 0 && parameterGroup.Count == 0 && ParameterGroups.Contains(parameterGroup))
                {
                    ParameterGroups.Remove(parameterGroup);
                }
                index = Math.Min(index - 1, ParameterGroups.Count - 1);
            }

            var staleDataSourceParameters = new List<IDatasourceParameter>();
            for (int index = DatasourceParameters.Count - 1; index >= 0;)
            {
                var dataSourceParameter = DatasourceParameters[index];
                if (dataSourceParameter.IsLinkedParameter && ((WorkflowParameter)dataSourceParameter).ChildParameter == null)
                {
                    staleDataSourceParameters.Add(dataSourceParameter);
                }
                index = Math.Min(index - 1, DatasourceParameters.Count - 1);
            }

            foreach (IDatasourceParameter datasourceParameter in staleDataSourceParameters)
            {
                // Datasource parameters are flagged as stale before they leave the collection.
                datasourceParameter.IsStale = true;
                DatasourceParameters.Remove(datasourceParameter);
            }
        }

        /// <summary>
        /// Result counterpart of ClearStaleParameters: linked results whose ChildResult is null are
        /// removed from the result groups and from DatasourceResults, using the same backward walk
        /// and clamp. Linked results must be WorkflowResult instances.
        /// </summary>
        public void ClearStaleResults()
        {
            var staleResults = new List<IResult>();
            for (int index = ResultGroups.Count - 1; index >= 0;)
            {
                staleResults.Clear();
                var resultGroup = ResultGroups[index];
                for (int resultIndex = resultGroup.Count - 1; resultIndex >= 0;)
                {
                    var result = resultGroup[resultIndex];
                    if (result.IsLinkedResult && ((WorkflowResult)result).ChildResult == null)
                    {
                        staleResults.Add(result);
                    }
                    resultIndex = Math.Min(resultIndex - 1, resultGroup.Count - 1);
                }

                foreach (IResult staleResult in staleResults)
                {
                    // A failing removal from a group is logged, when logging is available, and the
                    // loop continues. The result then still counts toward the group's staleness
                    // check.
                    try
                    {
                        resultGroup.Remove(staleResult);
                    }
                    catch (Exception ex)
                    {
                        if (ServiceManager.IsLoggingServiceAvailable)
                        {
                            LoggingServiceProxy.Error("Error while clearing stale results", ex);
                        }
                    }
                }

                if (staleResults.Count > 0 && resultGroup.Count == 0 && ResultGroups.Contains(resultGroup))
                {
                    ResultGroups.Remove(resultGroup);
                }
                index = Math.Min(index - 1, ResultGroups.Count - 1);
            }

            var staleDataSourceResults = new List<IDatasourceResult>();
            for (int index = DatasourceResults.Count - 1; index >= 0;)
            {
                var dataSourceResult = DatasourceResults[index];
                if (dataSourceResult.IsLinkedResult && ((WorkflowResult)dataSourceResult).ChildResult == null)
                {
                    staleDataSourceResults.Add(dataSourceResult);
                }
                index = Math.Min(index - 1, DatasourceResults.Count - 1);
            }

            foreach (IDatasourceResult datasourceResult in staleDataSourceResults)
            {
                DatasourceResults.Remove(datasourceResult);
            }
        }

        /// <summary>
        /// Removes connectors that tie a parameter to a result the parameter is no longer mapped
        /// to. Connectors whose step or parameter cannot be resolved are kept here and left to
        /// updateConnectors. The walk runs backwards so RemoveAt does not skip entries.
        /// </summary>
        private void clearStaleConnectors()
        {
            if (workflowDiagramInformation != null)
            {
                for (int index = workflowDiagramInformation.Connectors.Count - 1; index >= 0; index--)
                {
                    var connector = workflowDiagramInformation.Connectors[index] as ExecutableConnector;
                    if (connector?.ParameterId is IParameterId && connector.ResultId is IResultId)
                    {
                        var id = (IParameterId) connector.ParameterId;
                        var resultId = (IResultId) connector.ResultId;
                        var parameter = id.GetExecutable()?.GetParameter(id.Id);
                        if (parameter != null && !resultId.Equals(parameter.MappedResultId))
                        {
                            workflowDiagramInformation.Connectors.RemoveAt(index);
                        }
                    }
                }
            }

        }

        protected override bool IsContainerObject => true;

        protected override bool AllowsPrimaryDatasourceCandidates => true;

        public override bool CanBeDeleted()
        {
            // A workflow parented directly to the project root cannot be deleted, even when the
            // base would allow it.
            return base.CanBeDeleted() && !(Parent is ProjectRootObject);
        }

        public override Color GetDiagramObjectInitialBackColor()
        {
            return Color.FromArgb(195, 225, 171);
        }

        protected override Color GetDiagramObjectInitialDetailSectionColor()
        {
            return Color.FromArgb(241, 246, 234);
        }

        protected override Color GetDiagramObjectHoverColor()
        {
            return Color.FromArgb(223, 240, 210);
        }

        /// <summary>
        /// Copies this workflow's IsTemplate value onto every step that resolves, after the base
        /// has set up the workflow itself.
        /// </summary>
        protected override void SetupExecutableAsTemplate()
        {
            base.SetupExecutableAsTemplate();
            for (int index = 0; index < stepIds.Count; index++)
            {
                var step = ServiceManager.ObjectBrowserService.GetObject(stepIds[index]) as IExecutable;
                if (step != null)
                {
                    step.IsTemplate = IsTemplate;
                }
            }
        }

        /// <summary>
        /// Only changes to true are passed on. They mark the workflow modified and, when it is in a
        /// repository, flag the repository for saving.
        /// </summary>
        private void workflowDiagramInformation_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
        {
            if (e.Modified)
            {
                Modified = true;
                if (InRepository)
                {
                    Repository.RootObject.RequiresRepositorySave = true;
                }
            }
        }

        /// <summary>
        /// Only changes to true mark the workflow. Clearing the step-list flag through Modified =
        /// false does not loop back here.
        /// </summary>
        private void stepIdsModifiedChanged(object sender, ModifiedChangedEventArgs e)
        {
            if (e.Modified)
            {
                Modified = true;
            }
        }

        public void ClearStepResults(ObjectIdentifierCollection stepIdsToClear)
        {
        }

        /// <summary>
        /// Runs only the given steps (processToEnd false), not the steps after them.
        /// </summary>
        public ExecutionResult ExecuteSteps(IExecutable[] executables)
        {
            return executeSteps(executables, false);
        }

        /// <summary>
        /// Status posting to the main form is suppressed while the steps run. The state goes to
        /// Executing, then to Faulted when there is no result or it failed, and to Calculated
        /// otherwise. Completion is reported to the object browser only when no exception escapes.
        /// The return is null if the executor produced nothing.
        /// </summary>
        private ExecutionResult executeSteps(IExecutable[] executables, bool processToEnd)
        {
            WorkflowThreadExecutionResult results = null;
            try
            {
                postStatusToMainForm = false;
                InternalExecutionState = ExecutionState.Executing;

                try
                {
                    var executor = createWorkflowExecutor();
                    try
                    {
                        results = executor.ExecuteWorkflow(this, executables, processToEnd);
                    }
                    finally
                    {
                        removeWorkflowExecutorEvents(executor);
                    }
                }
                finally
                {
                    // Set in finally, so an exception from the executor still leaves the workflow
                    // Faulted rather than Executing.
                    ExecutionState = results == null || !results.Result ? ExecutionState.Faulted : ExecutionState.Calculated;
                }
            }
            finally
            {
                postStatusToMainForm = true;
            }

            ServiceManager.ObjectBrowserService.NotifyExecutableExecutionCompleted(this);
            return results?.ExecutableResult;
        }

        public ExecutionResult ExecuteStep(IExecutable executable)
        {
            return ExecuteSteps(new [] { executable });
        }

        /// <summary>
        /// Starts at the given step and continues through the rest of the execution path
        /// (processToEnd true).
        /// </summary>
        public ExecutionResult Execute(IExecutable startingExecutable)
        {
            return executeSteps(new [] { startingExecutable }, true);
        }

        public ExecutionResult Execute(IExecutable startingExecutable, IExecutable endingExecutable)
        {
            return null;
        }

        public bool AddExecutable(IExecutable executable)
        {
            return AddExecutable(executable, true);
        }

        public bool AddExecutable(IExecutable executable, bool updateParameterMappings)
        {
            return AddExecutable(executable, updateParameterMappings, null);
        }

        public bool AddExecutable(IExecutable executable, Dictionary<IResult, List<IParameter>> parametersToRemap)
        {
            return AddExecutable(executable, true, parametersToRemap);
        }

        /// <summary>
        /// Main add path. A locked workflow returns false without changes. A closed step list
        /// throws WorkflowIntegrityException. Otherwise the step's diagram is merged, its id is
        /// recorded, it is parented here, pending remaps and mappings are applied, StepAdded is
        /// raised and the status is recomputed.
        /// </summary>
        public bool AddExecutable(IExecutable executable, bool updateParameterMappings, Dictionary<IResult, List<IParameter>> parametersToRemap)
        {
            if (IsLocked)
            {
                return false;
            }
            if (!allowStepChanges)
            {
                throw new WorkflowIntegrityException(ResourceStringHelper.GetWorkflowResourceString("workflow.does.not.allow.adding.steps"));
            }

            // Check for name conflicts
            if (!ReferenceEquals(executable.Parent, this))
            {
                // Only steps coming from another parent are renamed against this workflow, so
                // re-adding a step already parented here keeps its name.
                ObjectUtils.SetObjectDisplayCaptionAndName(executable, executable.DisplayCaption, this);
            }

            // The step's diagram is cloned, and the clone's objects and connectors are moved into
            // the workflow diagram.
            var diagramInformation = (DiagramInformation) executable.DiagramInformation.Clone();

            var minX = 0;
            var minY = 0;
            // When a creation position is set, the smallest X and Y among the incoming objects are
            // found so the group can be moved as a block. Example: objects at (100,50) and
            // (160,90) with the position at (400,300) target (400,300) and (460,340).
            if (nextObjectCreationPosition != Point.Empty && diagramInformation.DiagramObjects.Count != 0)
            {
                minX = int.MaxValue;
                minY = int.MaxValue;
                for (var i = 0; i < diagramInformation.DiagramObjects.Count; i++)
                {
                    if (diagramInformation.DiagramObjects[i].X < minX)
                    {
                        minX = diagramInformation.DiagramObjects[i].X;
                    }
                    if (diagramInformation.DiagramObjects[i].Y < minY)
                    {
                        minY = diagramInformation.DiagramObjects[i].Y;
                    }
                }
            }

            for (var i = 0; i < diagramInformation.DiagramObjects.Count; i++)
            {
                var diagramObject = diagramInformation.DiagramObjects[i];
                workflowDiagramInformation.DiagramObjects.Add(diagramObject);
                var positionInSpace = Point.Empty;
                if (nextObjectCreationPosition != Point.Empty)
                {
                    positionInSpace = new Point(nextObjectCreationPosition.X + (diagramObject.X - minX), nextObjectCreationPosition.Y + (diagramObject.Y - minY));
                }
                // With no creation position, Point.Empty is passed and the diagram picks the spot.
                // Either way the object may be shifted to free space.
                workflowDiagramInformation.PlaceDiagramObjectInEmptySpace(diagramObject, positionInSpace);
            }

            for (var i = 0; i < diagramInformation.Connectors.Count; i++)
            {
                workflowDiagramInformation.Connectors.Add(diagramInformation.Connectors[i]);
            }

            // Recorded before Parent is set. If the parent change raises Children.ObjectAdded,
            // stepObjectAdded then finds the id and does not add the step a second time.
            stepIds.Add(executable.GetObjectIdentifierWithoutVersion());

            Modified = true;

            if (!ReferenceEquals(executable.Parent, this))
            {
                executable.Parent = this;
                // Each merged executable diagram object resolves its step once the step is
                // parented here; the returned value is not used.
                for (var i = 0; i < diagramInformation.DiagramObjects.Count; i++)
                {
                    (diagramInformation.DiagramObjects[i] as ExecutableDiagramObject)?.GetExecutable();
                }
            }

            // Reattaches parameters collected before a move, such as by MoveExecutable. An
            // ArgumentException from one attachment is logged and the rest continue; other
            // exceptions leave the method.
            if (parametersToRemap != null)
            {
                foreach (var result in parametersToRemap.Keys)
                {
                    foreach (var param in parametersToRemap[result])
                    {
                        try
                        {
                            param.AttachExecutables(result);
                        }
                        catch (ArgumentException ex)
                        {
                            LoggingServiceProxy.Error("Couldn't find result or parameter to remap", ex);
                        }
                    }
                }
            }

            // Re-resolves the new step's own external inputs against their current targets.
            if (updateParameterMappings)
            {
                updateMappings(executable);
            }

            stepAdded?.Invoke(this, new ExecutableEventArgs(executable));

            EvaluateStatus();

            // Sends an analytics event on every successful add.
            AnalyticsServiceHelper.Track("Workflow Created");
            return true;
        }
        
        /// <summary>
        /// Runs remapParameter on every grouped parameter of the step and then on its datasource
        /// parameters.
        /// </summary>
        private static void updateMappings(IExecutable executable)
        {
            foreach (var parameterGroup in executable.ParameterGroups)
            {
                foreach (var parameter in parameterGroup)
                {
                    remapParameter(parameter);
                }
            }
            foreach (var parameter in executable.DatasourceParameters)
            {
                remapParameter(parameter);
            }
        }

        /// <summary>
        /// Reattaches a parameter that is not mapped to an internal source. AllowUserInputChange is
        /// raised for the call and then restored. An object input is cleared first and reattached
        /// only when the parameter still accepts it. A result or result id is reattached in place
        /// when accepted. Anything else is cleared.
        /// </summary>
        private static void remapParameter(IParameter parameter)
        {
            if (!parameter.IsMappedToInternalSource)
            {
                var allowUserInputChange = parameter.AllowUserInputChange;
                parameter.AllowUserInputChange = true;
                object toAttach = null;
                var inputObject = parameter.InputObject as IObject;
                if (inputObject != null)
                {
                    parameter.InputObject = null;
                    if (parameter.CanAcceptObject(inputObject))
                    {
                        toAttach = inputObject;
                    }
                }
                else if (parameter.InputObject is IResult || parameter.InputObject is IResultId)
                {
                    if (parameter.CanAcceptObject(parameter.InputObject))
                    {
                        toAttach = parameter.InputObject;
                    }
                }

                if (toAttach != null)
                {
                    try
                    {
                        parameter.AttachExecutables(toAttach);
                    }
                    catch (ArgumentException ex)
                    {
                        LoggingServiceProxy.Error("Couldn't find result or parameter to remap", ex);
                    }
                }
                else
                {
                    // Inputs the parameter will not accept are cleared here, and so are inputs of
                    // any other kind.
                    parameter.InputObject = null;
                }

                parameter.AllowUserInputChange = allowUserInputChange;
            }
        }

        /// <summary>
        /// A locked step returns false unchanged. Removal is allowed when the step list is open, or
        /// when this workflow or an ancestor is being deleted. Each detach step logs its own
        /// failures and goes on, so one bad parameter cannot block the removal.
        /// </summary>
        public bool RemoveExecutable(IExecutable executable)
        {
            if (ObjectUtils.IsLocked(executable))
            {
                return false;
            }
            if (!allowStepChanges && !IsDeleting && !isAncestorDeleting())
            {
                throw new WorkflowIntegrityException(ResourceStringHelper.GetWorkflowResourceString("workflow.does.not.allow.removing.steps"));
            }

            // Diagram redraws are held until the finally block, so the many connector and object
            // removals repaint only once.
            workflowDiagramInformation.SuspendInvalidate();
            try
            {
                // The step is flagged as deleting before its links are torn down.
                executable.IsDeleting = true;
                for (var i = executable.DatasourceParameters.Count - 1; i >= 0; i--)
                {
                    var dataParameter = executable.DatasourceParameters[i];
                    try
                    {
                        dataParameter.DatasourceMapping.Clear();
                    }
                    catch (Exception ex)
                    {
                        LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
                    }
                }

                foreach (var parameterGroup in executable.ParameterGroups)
                {
                    foreach (var parameter in parameterGroup)
                    {
                        try
                        {
                            parameter.InputObject = null;
                        }
                        catch (Exception ex)
                        {
                            LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
                        }
                    }
                }

                for (var i = executable.DatasourceResults.Count - 1; i >= 0; i--)
                {
                    var dataResult = executable.DatasourceResults[i];
                    if (dataResult.DependentParameters != null)
                    {
                        // Copied before the walk because clearing a dependent's input can change
                        // the original list.
                        var dependents = new List<IParameterId>(dataResult.DependentParameters);
                        for (var dependentIndex = dependents.Count - 1; dependentIndex >= 0; dependentIndex--)
                        {
                            var param = dependents[dependentIndex].GetParameter();
                            if (param != null && param.InputObject != null)
                            {
                                try
                                {
                                    param.InputObject = null;
                                }
                                catch (Exception ex)
                                {
                                    LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
                                }
                            }
                        }
                    }
                }

                foreach (var resultGroup in executable.ResultGroups)
                {
                    foreach (var result in resultGroup)
                    {
                        if (result.DependentParameters != null)
                        {
                            var dependents = new List<IParameterId>(result.DependentParameters);
                            for (var dependentIndex = dependents.Count - 1; dependentIndex >= 0; dependentIndex--)
                            {
                                var param = dependents[dependentIndex].GetParameter();
                                try
                                {
                                    if (param != null && param.InputObject != null)
                                    {
                                        param.InputObject = null;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
                                }
                            }
                        }
                    }
                }

                // Ordering links are cleared so no remaining step keeps this one as a prerequisite
                // or successor through it.
                executable.PrerequisiteStepIds.Clear();
                executable.SubsequentStepIds.Clear();
                // Diagram objects are tagged with the versionless identifier. Connectors touching
                // the object are removed backwards before the object itself.
                var diagramObject = workflowDiagramInformation.GetDiagramObjectForTag(executable.GetObjectIdentifierWithoutVersion());
                if (diagramObject != null)
                {
                    for (var i = workflowDiagramInformation.Connectors.Count - 1; i >= 0; i--)
                    {
                        var connector = workflowDiagramInformation.Connectors[i];
                        if (ReferenceEquals(connector.StartObject, diagramObject) || ReferenceEquals(connector.EndObject, diagramObject))
                        {
                            workflowDiagramInformation.Connectors.RemoveAt(i);
                        }
                    }
                    workflowDiagramInformation.DiagramObjects.Remove(diagramObject);
                }

                stepIds.Remove(executable.GetObjectIdentifierWithoutVersion());

                // The step is deleted through the object browser only after it has been detached
                // from the workflow, then StepRemoved is raised.
                ServiceManager.ObjectBrowserService.DeleteObject(executable, true);
                stepRemoved?.Invoke(this, new ExecutableEventArgs(executable));

                EvaluateStatus();
                Modified = true;
            }
            finally
            {
                workflowDiagramInformation.ResumeInvalidate();
            }
            return true;
        }

        /// <summary>
        /// Moves a step to another workflow without deleting it. Its external dependents are
        /// cleared and remembered, and its diagram objects leave this workflow and its ancestors.
        /// The target's AddExecutable then reattaches everything, so the target's lock and
        /// step-change rules apply there. StepRemoved is not raised here.
        /// </summary>
        public bool MoveExecutable(IExecutable executable, IWorkflow newWorkflow)
        {
            // Contains is called here with the versionless identifier, the same form stepIds
            // stores.
            if (!stepIds.Contains(executable.GetObjectIdentifierWithoutVersion()))
            {
                // A step that is not in this workflow throws ArgumentException before any state
                // changes.
                throw new ArgumentException("Executable " + executable + " is not a valid step");
            }

            workflowDiagramInformation.SuspendInvalidate();
            var saveSuspendOutOfDate = executable.SuspendOutOfDateEvents;

            // Out-of-date notifications are held during the move and restored in finally, along
            // with diagram invalidation.
            executable.SuspendOutOfDateEvents = true;
            try
            {
                // Collect the parameters that need to be remapped
                var parametersToRemap = getDependentParametersToRemap(executable, true);

                // Remove the step from this workflow
                executable.PrerequisiteStepIds.Clear();
                executable.SubsequentStepIds.Clear();
                removeDiagramObjects(executable, this);
                stepIds.Remove(executable.GetObjectIdentifierWithoutVersion());

                // Add it to the new workflow
                newWorkflow.AddExecutable(executable, parametersToRemap);
            }
            finally
            {
                executable.SuspendOutOfDateEvents = saveSuspendOutOfDate;
                workflowDiagramInformation.ResumeInvalidate();
            }
            EvaluateStatus();
            return true;
        }

        /// <summary>
        /// Removes the step's diagram object and its connectors from the given workflow. It also
        /// removes external worksheet connectors tied to the step or to anything nested in it. It
        /// then repeats for each enclosing workflow until Workflow is null.
        /// </summary>
        private static void removeDiagramObjects(IExecutable executable, IWorkflow workflow)
        {
            if (workflow == null)
            {
                return;
            }

            var foundObject = workflow.WorkflowDiagramInformation.GetDiagramObjectForTag(executable.GetObjectIdentifierWithoutVersion());
            if (foundObject != null)
            {
                for (var i = workflow.WorkflowDiagramInformation.Connectors.Count - 1; i >= 0; i--)
                {
                    var connector = workflow.WorkflowDiagramInformation.Connectors[i];
                    if (ReferenceEquals(connector.StartObject, foundObject) || ReferenceEquals(connector.EndObject, foundObject))
                    {
                        workflow.WorkflowDiagramInformation.Connectors.RemoveAt(i);
                    }
                }
                workflow.WorkflowDiagramInformation.DiagramObjects.Remove(foundObject);
            }

            // Get rid of connectors to external worksheets
            for (var i = workflow.WorkflowDiagramInformation.Connectors.Count - 1; i >= 0; i--)
            {
                var connector = workflow.WorkflowDiagramInformation.Connectors[i];
                if (connector is ExecutableExternalWorksheetConnector)
                {
                    var externalConnector = connector as ExecutableExternalWorksheetConnector;
                    // The connector goes when its parameter's owner is the step itself. Otherwise
                    // it goes when the parameter's executable is missing, is the step, or is
                    // nested inside the step.
                    if (externalConnector?.ParameterId.GetOwner()?.Id == executable.Id)
                    {
                        workflow.WorkflowDiagramInformation.Connectors.RemoveAt(i);
                    }
                    else
                    {
                        var dependentExecutable = externalConnector?.ParameterId.GetExecutable();
                        if (dependentExecutable == null || dependentExecutable.Id == executable.Id)
                        {
                            workflow.WorkflowDiagramInformation.Connectors.RemoveAt(i);
                        }
                        else if (dependentExecutable.IsDescendentOf(executable))
                        {
                            workflow.WorkflowDiagramInformation.Connectors.RemoveAt(i);
                        }
                    }
                }
            }

            removeDiagramObjects(executable, workflow.Workflow);
        }

        public IWorkflow CreatePartialTemplate(params IExecutable[] steps)
        {
            return null;
        }

        /// <summary>
        /// Not serialized; Point.Empty means AddExecutable lets the diagram choose the position.
        /// </summary>
        [NonSerialized]
        private Point nextObjectCreationPosition;

        public Point NextObjectCreationPosition
        {
            get => nextObjectCreationPosition;
            set => nextObjectCreationPosition = value;
        }

        /// <summary>
        /// Collects the steps that can start a run. Nested workflows not treated as a single step
        /// contribute their own initial steps recursively, without duplicates. Other steps count
        /// only when they require execution, and either are marked initial or have no prerequisite
        /// step or source object that still requires execution.
        /// </summary>
        public IExecutable[] GetInitialSteps()
        {
            var initialSteps = new List<IExecutable>();
            for (var i = 0; i < stepIds.Count; i++)
            {
                var exec = ServiceManager.ObjectBrowserService.GetObject(stepIds[i]) as IExecutable;
                if (exec != null)
                {
                    if (exec is IWorkflow && !((IWorkflow)exec).TreatAsSingleStep)
                    {
                        foreach (var step in (exec as IWorkflow).GetInitialSteps().ToList())
                        {
                            if (!initialSteps.Contains(step))
                            {
                                initialSteps.Add(step);
                            }
                        }
                    }
                    else if (exec.RequiresExecution)
                    {
                        if (exec.IsInitialWorkflowStep)
                        {
                            initialSteps.Add(exec);
                        }
                        else if (!exec.IsInitialWorkflowStep)
                        {
                            // Example: A requires execution and B lists A as a prerequisite, so
                            // only A is returned. Once A is up to date and B alone requires
                            // execution, B is returned.
                            var hasMatch = true;
                            foreach (var id in exec.PrerequisiteStepIds)
                            {
                                var prevStep = ServiceManager.ObjectBrowserService.GetObject<IExecutable>(id);
                                if (prevStep != null && prevStep.RequiresExecution)
                                {
                                    hasMatch = false;
                                    break;
                                }
                            }
                            if (hasMatch)
                            {
                                foreach (var info in exec.SourceObjects)
                                {
                                    var prevStep = ServiceManager.ObjectBrowserService.GetObject<IExecutable>(info.Id);
                                    if (prevStep != null && prevStep.RequiresExecution)
                                    {
                                        hasMatch = false;
                                        break;
                                    }
                                }
                            }
                            if (hasMatch)
                            {
                                initialSteps.Add(exec);
                            }
                        }
                    }
                }
            }

            // More than one step is ordered by StepPositionComparer against this workflow.
            if (initialSteps.Count > 1)
            {
                initialSteps.Sort(new StepPositionComparer(this));
            }

            return initialSteps.ToArray();
        }


        /// <summary>
        /// Builds a new array on each read. Ids that no longer resolve are skipped, so Steps can be
        /// shorter than StepIds.
        /// </summary>
        public IExecutable[] Steps
        {
            get
            {
                var steps = new List<IExecutable>();
                for (var i = 0; i < stepIds.Count; i++)
                {
                    var exec = ServiceManager.ObjectBrowserService.GetObject(stepIds[i]) as IExecutable;
                    if (exec != null)
                    {
                        steps.Add(exec);
                    }
                }
                return steps.ToArray();
            }
        }

        /// <summary>
        /// Returns only the object Guid of each identifier, in step-list order.
        /// </summary>
        public Guid[] StepIds => stepIds.Cast<ObjectIdentifier>().Select(objId => objId.ObjectId).ToArray();

        public event ExecutableEventHandler StepAdded
        {
            add => stepAdded += value;
            remove => stepAdded -= value;
        }

        public event ExecutableEventHandler StepRemoved
        {
            add => stepRemoved += value;
            remove => stepRemoved -= value;
        }

        public event CancelExecutableEventHandler ExecutingStep
        {
            add => executingStep += value;
            remove => executingStep -= value;
        }

        public event ExecutableEventHandler ExecutedStep
        {
            add => executedStep += value;
            remove => executedStep -= value;
        }

        /// <summary>
        /// Returns every non-null result of every step, descending through nested workflows. Each
        /// is wrapped as a VirtualResult owned by this workflow and sorted by VirtualResult's
        /// default ordering.
        /// </summary>
        public virtual IList<VirtualResult> VirtualResults
        {
            get
            {
                var virtualResults = new List<VirtualResult>();
                addVirtualResult(this, virtualResults);
                virtualResults.Sort();
                return virtualResults;
            }
        }

        private void addVirtualResult(IWorkflow workflow, List<VirtualResult> result)
        {
            foreach (var step in workflow.Steps)
            {
                if (step?.Results != null)
                {
                    // Wrappers always name this top-level workflow as owner, even for results
                    // found in nested workflows.
                    result.AddRange(step.Results.Where(r => r != null).Select(r => new VirtualResult(r.Id, this)));
                }

                if (step is IWorkflow)
                {
                    addVirtualResult(step as IWorkflow, result);
                }
            }
        }

        [NonSerialized]
        private NameHandler virtualNameHandler;

        public NameHandler VirtualNameHandler
        {
            get => virtualNameHandler;
            set => virtualNameHandler = value;
        }

        /// <summary>
        /// A child removed from Children outside a move is also removed as a step. The internal
        /// path bypasses the step-change flag.
        /// </summary>
        private void stepObjectRemoved(object sender, ObjectEventArgs e)
        {
            if (!Moving && stepIds.Contains(e.Obj.GetObjectIdentifierWithoutVersion()))
            {
                RemoveInternalExecutable((IExecutable) e.Obj);
            }
        }

        /// <summary>
        /// An executable child not yet listed as a step is added through the public AddExecutable,
        /// so a closed step list throws here.
        /// </summary>
        private void stepObjectAdded(object sender, ObjectEventArgs e)
        {
            var executable = e.Obj as IExecutable;
            if (executable != null && !stepIds.Contains(executable.GetObjectIdentifierWithoutVersion()))
            {
                AddExecutable(executable);
            }
        }

        public void SuspendExecution()
        {
            setSuspended(true);
        }

        public void ResumeExecution()
        {
            setSuspended(false);
        }

        /// <summary>
        /// SuspendStateChanged is raised only on an actual change of state.
        /// </summary>
        private void setSuspended(bool suspendedState)
        {
            if (isSuspended != suspendedState)
            {
                isSuspended = suspendedState;
                suspendStateChanged?.Invoke(this, new SuspendStateChangedEventArgs(isSuspended, this));
            }
        }

        public bool IsSuspended => isSuspended;

        /// <summary>
        /// Marks the workflow modified only when the value changes.
        /// </summary>
        public virtual bool AllowStepListChanges
        {
            get => allowStepChanges;
            set
            {
                if (value != allowStepChanges)
                {
                    allowStepChanges = value;
                    Modified = true;
                }
            }
        }

        public virtual bool TreatAsSingleStep => false;

        /// <summary>
        /// Turning linked parameters off removes the linked entries from DatasourceParameters.
        /// Grouped parameters are left alone.
        /// </summary>
        public virtual bool AllowLinkedParameters
        {
            get => allowLinkedParameters;
            set
            {
                if (value != allowLinkedParameters)
                {
                    allowLinkedParameters = value;
                    if (!allowLinkedParameters)
                    {
                        clearLinkedParameters();
                    }
                    Modified = true;
                }
            }
        }

        public bool AreStepsHidden => DetermineAreStepsHidden();

        /// <summary>
        /// Writes base.Status directly, skipping the overridden setter's comparison.
        /// </summary>
        public void EvaluateStatus()
        {
            base.Status = GetStatus();
        }

        /// <summary>
        /// OutOfDate when any resolvable step is OutOfDate, otherwise CurrentWithSource, which also
        /// covers a workflow with no steps.
        /// </summary>
        public virtual ObjectStatusType GetStatus()
        {
            var status = ObjectStatusType.CurrentWithSource;
            if (Steps.Any(executable => executable.Status == ObjectStatusType.OutOfDate))
            {
                status = ObjectStatusType.OutOfDate;
            }

            return status;
        }

        /// <summary>
        /// Any assignment that differs from the current status recomputes it from the steps. The
        /// stored value always comes from GetStatus, not from the value assigned.
        /// </summary>
        public override ObjectStatusType Status
        {
            get => base.Status;
            set
            {
                if (value != Status)
                {
                    base.Status = GetStatus();
                }
            }
        }

        /// <summary>
        /// Returns only the failing validation results of the direct steps; nulls and valid entries
        /// are removed. base.PerformValidate is not called.
        /// </summary>
        protected override List<ValidationResult> PerformValidate()
        {
            var steps = new List<ValidationResult>();
            foreach (var executable in Steps)
            {
                var result = executable.Validate();
                if (result != null && result.Count > 0)
                {
                    steps.AddRange(result);
                }
            }

            steps.RemoveAll(validationResultRemoval);

            return steps;
        }

        private static bool validationResultRemoval(ValidationResult target)
        {
            return target == null || target.IsValid;
        }

        protected override bool PostStateToMainForm => postStatusToMainForm;

        /// <summary>
        /// True only when the base and every resolvable step have executed; with no steps the base
        /// decides.
        /// </summary>
        public override bool HasExecuted
        {
            get
            {
                var executed = base.HasExecuted;
                return Steps.Aggregate(executed, (current, step) => current & step.HasExecuted);
            }
        }

        /// <summary>
        /// The workflow's own state counts only while the step list is closed. Any step requiring
        /// execution makes it true, and so does a workflow with no last execution result.
        /// </summary>
        public override bool RequiresExecution
        {
            get
            {
                var requiresExecution = false;
                if (!AllowStepListChanges)
                {
                    requiresExecution |= base.RequiresExecution;
                }
                requiresExecution = Steps.Aggregate(requiresExecution, (current, step) => current | step.RequiresExecution);
                return requiresExecution || LastExecutionResult == null;
            }
        }

        public virtual bool AllowGroupByResultsExecutables
        {
            get => allowGroupByResultsExecutables;
            set => allowGroupByResultsExecutables = value;
        }

        public event SuspendStateChangedEventHandler SuspendStateChanged
        {
            add => suspendStateChanged += value;
            remove => suspendStateChanged -= value;
        }
        
        protected override bool ShouldCreateSettingsResult()
        {
            return false;
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not skip the entry after each one removed.
        /// </summary>
        private void clearLinkedParameters()
        {
            for (var i = DatasourceParameters.Count - 1; i >= 0; i--)
            {
                if (DatasourceParameters[i].IsLinkedParameter)
                {
                    DatasourceParameters.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Creates the manager on first use, and points it back at this object whenever its IObject
        /// is null.
        /// </summary>
        private LockManager LockManager
        {
            get
            {
                if (_lockManager == null)
                {
                    _lockManager = new LockManager(this);
                }
                if (_lockManager.IObject == null)
                {
                    _lockManager.IObject = this;
                }
                return _lockManager;
            }
        }

        public bool Lock(string password, string owner)
        {
            return LockInternal(password, owner, true);
        }

        /// <summary>
        /// Already locked returns false. On the top-level call, with an interactive presentation
        /// service and a locked direct child, the user must confirm with Yes. A failed lock is
        /// audited and returns false. Success is audited and then cascades to the children.
        /// </summary>
        private bool LockInternal(string password, string owner, bool showNestedLockedPrompt)
        {
            if (IsLocked)
            {
                return false;
            }

            if (showNestedLockedPrompt && ServiceManager.IsPresentationServiceAvailable && !ServiceManager.PresentationService.ConsoleMode && HasLockedChildren)
            {
                var message = ResourceStringHelper.GetWorkflowResourceString("nested.workflow.locked.message");
                var caption = ResourceStringHelper.GetWorkflowResourceString("nested.workflow.locked.caption");
                var result = ServiceManager.PresentationService.DisplayMessage(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result != DialogResult.Yes)
                {
                    return false;
                }
            }
            if (!LockManager.Lock(password, owner))
            {
                AuditWorflowLock(LockAuditActionAttempt.Lock, "Failed to lock", false);
                return false;
            }
            AuditWorflowLock(LockAuditActionAttempt.Lock, "", true);

            RecursiveLock(password, owner);

            return true;
        }

        /// <summary>
        /// Nested workflows lock without showing the prompt again. Other lockable children use
        /// their own Lock, and child failures do not change the result.
        /// </summary>
        private void RecursiveLock(string password, string owner)
        {
            foreach (var child in Children.OfType<ILockable>())
            {
                var wo = child as WorkflowObjectBase;
                if (wo != null)
                {
                    wo.LockInternal(password, owner, false);
                }
                else
                {
                    child.Lock(password, owner);   
                }
            }
        }

        /// <summary>
        /// Does not check IsLocked first. A wrong password surfaces as UnlockException, which is
        /// audited and returns false; other exceptions propagate.
        /// </summary>
        public bool Unlock(string password)
        {
            try
            {
                LockManager.UnLock(password);
                AuditWorflowLock(LockAuditActionAttempt.Unlock, "", true);
                return true;
            }
            catch (UnlockException e)
            {
                AuditWorflowLock(LockAuditActionAttempt.Unlock, e.Message, false);
                return false;
            }
        }

        /// <summary>
        /// Unlocks only a locked workflow with the right password, then unlocks children according
        /// to unlockChildren.
        /// </summary>
        public bool Unlock(string password, bool unlockChildren)
        {
            if (IsLocked && Unlock(password))
            {
                UnlockChildren(this, password, unlockChildren);
                return true;
            }
            return false;
        }

        /// <summary>
        /// For children whose password UnlockChildren has already verified. It unlocks without
        /// asking the manager to check again, audits the unlock and continues down the tree.
        /// </summary>
        private bool UnlockVerified(string password, bool unlockChildren)
        {
            if (!IsLocked)
            {
                return false;
            }
            LockManager.UnLockVerified();
            AuditWorflowLock(LockAuditActionAttempt.Unlock, "", true);
            UnlockChildren(this, password, unlockChildren);
            return true;
        }

        /// <summary>
        /// A child is unlocked when nested unlocking was requested, or when the capability service
        /// says workflow lock and unlock does not apply to it. With false, children it reports as
        /// lockable workflows stay locked and others are unlocked. Children whose password check
        /// fails are skipped.
        /// </summary>
        private static void UnlockChildren(IObject workflow, string password, bool unlockNestedWorkflows)
        {
            var capabilities = ServiceLocator.Current.GetInstance<IObjectCapabilities>();
            foreach (var child in workflow.Children.OfType<ILockable>())
            {
                if (unlockNestedWorkflows || !capabilities.IsLockUnlockWorkflowApplicable(child as IObject))
                {
                    if (child.VerifyPassword(password))
                    {
                        var wo = child as WorkflowObjectBase;
                        if (wo != null)
                        {
                            wo.UnlockVerified(password, unlockNestedWorkflows);
                        }
                        else
                        {
                            child.Unlock(password, unlockNestedWorkflows);  
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at direct children and ignores any that are not lockable.
        /// </summary>
        public bool HasLockedChildren => Children.Cast<object>()
            .Select(child => child as ILockable)
            .Any(lockable => lockable != null && lockable.IsLocked);

        public bool IsLocked => LockManager.IsLocked;

        public string LockOwner => LockManager.LockOwner;

        public bool VerifyPassword(string password)
        {
            return LockManager.VerifyPassword(password);
        }

        /// <summary>
        /// Records the attempt, the resulting lock state and success. The user is recorded only for
        /// lock attempts, taken from the current lock owner.
        /// </summary>
        private void AuditWorflowLock(LockAuditActionAttempt action, string message, bool successful)
        {
            var auditEntry = new LockableAuditEntry
            {
                Attempt = action,
                Notes = message,
                CurrentState = LockManager.IsLocked ? LockAction.Lock : LockAction.Unlock,
                Success = successful,
                User = action == LockAuditActionAttempt.Lock ? LockManager.LockOwner : ""
            };
            AddAuditEntry(auditEntry);
        }

        /// <summary>
        /// Fixed per instance; marks the steps this workflow claims in OnExecuting, as distinct
        /// from paths reported by an executor.
        /// </summary>
        [NonSerialized]
        private readonly Guid _workflowExecutionPathId = Guid.NewGuid();

        /// <summary>
        /// Each step maps to the path that claimed it first, so overlapping paths never claim a
        /// step twice.
        /// </summary>
        [NonSerialized]
        private readonly IDictionary<IExecutable, Guid> _workflowExecutingSteps = new Dictionary<IExecutable, Guid>();

        /// <summary>
        /// Unclaimed steps on the path are recorded and set to Unchangeable; steps already claimed
        /// by any path are left as they are.
        /// </summary>
        private void AddWorkflowExecutingSteps(IEnumerable<IWorkflowThread> executionPath, Guid executionPathId)
        {
            foreach (var step in executionPath.SelectMany(o => o.Steps).ToList())
            {
                if (!_workflowExecutingSteps.ContainsKey(step))
                {
                    _workflowExecutingSteps.Add(step, executionPathId);
                    step.ExecutionState = ExecutionState.Unchangeable;
                }
            }
        }

        /// <summary>
        /// Only the steps claimed under this path id are released and set back to Ready. The keys
        /// are gathered into a list before the dictionary is changed.
        /// </summary>
        private void RemoveWorkflowExecutingSteps(Guid executionPathId)
        {
            var stepsToReset = _workflowExecutingSteps
                .Where(o => o.Value == executionPathId)
                .Select(o => o.Key)
                .ToList();


            stepsToReset.ForEach(o => _workflowExecutingSteps.Remove(o));
            stepsToReset.ForEach(o => o.ExecutionState = ExecutionState.Ready);
        }

        /// <summary>
        /// Writes the executor's plan text to FullName.xplan in the configured folder. Any failure,
        /// such as a missing folder, is logged verbosely and swallowed so that execution goes on.
        /// </summary>
        private void WriteExecutionPlan(IEnumerable<IWorkflowThread> workflowThreads)
        {
            try
            {
                if (!String.IsNullOrWhiteSpace(_executionPlanOutputPath))
                {
                    var executionPath = WorkflowHelper.GetExecutionPath(this, workflowThreads);
                    using (StreamWriter sw = File.CreateText(_executionPlanOutputPath + "\\" + FullName + ".xplan"))
                    {
                        sw.Write("{0}", executionPath);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
            }
        }

        /// <summary>
        /// Claims the full execution path under this workflow's own path id and writes the plan
        /// before running.
        /// </summary>
        protected override void OnExecuting()
        {
            base.OnExecuting();
            if (UpdateExecutionPathStatesOnExecution)
            {
                var executionPath = DetermineExecutionPath();
                AddWorkflowExecutingSteps(executionPath, _workflowExecutionPathId);
                WriteExecutionPlan(executionPath);
            }
        }

        /// <summary>
        /// Releases this workflow's claims before the base raises completion. After that it clears
        /// every claim still held, including those from executor paths.
        /// </summary>
        protected override void OnExecuted()
        {
            if (UpdateExecutionPathStatesOnExecution)
            {
                RemoveWorkflowExecutingSteps(_workflowExecutionPathId);
            }
            base.OnExecuted();
            if (UpdateExecutionPathStatesOnExecution)
            {
                _workflowExecutingSteps.Clear();
            }
        }

        /// <summary>
        /// Relays the executor's step events to this workflow's subscribers. Execution-level events
        /// claim and release executor paths.
        /// </summary>
        private WorkflowExecutor createWorkflowExecutor()
        {
            var executor = new WorkflowExecutor();
            executor.Executing += executor_Executing;
            executor.ExecutingStep += executor_ExecutingStep;
            executor.ExecutedStep += executor_ExecutedStep;
            executor.Executed += executor_Executed;
            return executor;
        }

        private void removeWorkflowExecutorEvents(WorkflowExecutor workflowExecutor)
        {
            workflowExecutor.ExecutingStep -= executor_ExecutingStep;
            workflowExecutor.ExecutedStep -= executor_ExecutedStep;
        }

        /// <summary>
        /// Claims the executor's path under the executor's path id, so executor_Executed can
        /// release exactly those steps.
        /// </summary>
        private void executor_Executing(object sender, WorkflowExecutionEventArgs e)
        {
            if (UpdateExecutionPathStatesOnExecution)
            {
                AddWorkflowExecutingSteps(e.ExecutionPath, e.ExecutionPathId);
            }
        }

        private void executor_ExecutedStep(object sender, ExecutableEventArgs e)
        {
            executedStep?.Invoke(this, e);
        }

        private void executor_ExecutingStep(object sender, CancelExecutableEventArgs e)
        {
            executingStep?.Invoke(this, e);
        }

        private void executor_Executed(object sender, WorkflowExecutionEventArgs e)
        {
            if (UpdateExecutionPathStatesOnExecution)
            {
                RemoveWorkflowExecutingSteps(e.ExecutionPathId);
            }
        }

        /// <summary>
        /// Walks the Parent chain and returns true at the first ancestor being deleted; a root with
        /// no deleting ancestors gives false.
        /// </summary>
        private bool isAncestorDeleting()
        {
            var found = false;

            IObject ancestor = Parent;
            while (!found && ancestor != null)
            {
                if (ancestor.IsDeleting)
                {
                    found = true;
                }
                else
                {
                    ancestor = ancestor.Parent;
                }
            }

            return found;
        }

        /// <summary>
        /// Stops at the first unlicensed step; with no steps the result stays true.
        /// </summary>
        private bool areAllStepsLicensedToExecute()
        {
            var licensed = true;

            foreach (var step in Steps)
            {
                licensed = step.IsLicensedToExecute;
                if (!licensed)
                {
                    break;
                }
            }
            return licensed;
        }

        /// <summary>
        /// Builds a map from result to the parameters that must be reattached after a move. It
        /// covers parameters outside the step that read the step's results, and the step's own
        /// parameters that read other results. Workflow wrappers are unwrapped to their executable
        /// result or parameter. With clearParamters set, the outside readers' inputs are cleared.
        /// </summary>
        private static Dictionary<IResult, List<IParameter>> getDependentParametersToRemap(IExecutable executable, bool clearParamters)
        {
            var dependents = new Dictionary<IResult, List<IParameter>>();

            foreach (var resultValue in executable.DatasourceResults)
            {
                var result = resultValue;
                if (result is IWorkflowResult)
                {
                    result = ((IWorkflowResult) result).ExecutableResult as IDatasourceResult;
                }
                // For datasource results, an outside reader is kept only when it is still mapped
                // to this result. Readers mapped elsewhere are dropped from the dependent list,
                // and readers inside the step are ignored. The walk runs backwards so RemoveAt is
                // safe.
                if (result.DependentParameters.Count > 0)
                {
                    dependents[result] = new List<IParameter>();
                    for (int i = result.DependentParameters.Count - 1; i >= 0; i--)
                    {
                        if (!result.DependentParameters[i].GetParameter().Executable.IsDescendentOf(executable))
                        {
                            var param = result.DependentParameters[i].GetParameter();
                            if (param is IWorkflowParameter)
                            {
                                param = ((IWorkflowParameter)param).ExecutableParameter;
                            }
                            if (param.MappedResultId != null && result.ResultId.Equals(param.MappedResultId))
                            {
                                dependents[result].Add(param);
                                if (clearParamters)
                                {
                                    try
                                    {
                                        param.InputObject = null;
                                    }
                                    catch (Exception ex)
                                    {
                                        LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
                                    }
                                }
                            }
                            else
                            {
                                result.DependentParameters.RemoveAt(i);
                            }
                        }
                    }
                }
            }

            // Grouped results record every outside reader without checking the mapping. The
            // clearing goes through the parameter as listed, before any unwrapping.
            foreach (var resultGroup in executable.ResultGroups)
            {
                foreach (var resultIterator in resultGroup)
                {
                    var result = resultIterator;
                    if (result is IWorkflowResult)
                    {
                        result = ((IWorkflowResult) result).ExecutableResult;
                    }
                    if (result.DependentParameters.Count > 0)
                    {
                        dependents[result] = new List<IParameter>();
                        for (var i = result.DependentParameters.Count - 1; i >= 0; i--)
                        {
                            if (!result.DependentParameters[i].GetParameter().Executable.IsDescendentOf(executable))
                            {
                                var param = result.DependentParameters[i].GetParameter();
                                if (param is IWorkflowParameter)
                                {
                                    param = ((IWorkflowParameter)param).ExecutableParameter;
                                }
                                dependents[result].Add(param);
                                if (clearParamters)
                                {
                                    try
                                    {
                                        result.DependentParameters[i].GetParameter().InputObject = null;
                                    }
                                    catch (Exception ex)
                                    {
                                        LoggingServiceProxy.LogErrorVerbose(ex.Message, ex);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The step's own mapped parameters are added under the results they read, so
            // AddExecutable in the new workflow restores their inputs.
            foreach (var dataParameter in executable.DatasourceParameters)
            {
                if (dataParameter.MappedResultId != null)
                {
                    var result = dataParameter.MappedResultId.GetResult();
                    if (result is IWorkflowResult)
                    {
                        result = ((IWorkflowResult) result).ExecutableResult;
                    }
                    if (!dependents.ContainsKey(result))
                    {
                        dependents[result] = new List<IParameter>();
                    }
                    dependents[result].Add(dataParameter);
                }
            }

            foreach (var parameterGroup in executable.ParameterGroups)
            {
                foreach (var parameterValue in parameterGroup)
                {
                    var parameter = parameterValue;
                    if (parameter is IWorkflowParameter)
                    {
                        parameter = ((IWorkflowParameter)parameter).ExecutableParameter;
                    }
                    if (parameter.MappedResultId != null)
                    {
                        var result = parameter.MappedResultId.GetResult();
                        if (result is IWorkflowResult)
                        {
                            result = ((IWorkflowResult) result).ExecutableResult;
                        }
                        if (!dependents.ContainsKey(result))
                        {
                            dependents[result] = new List<IParameter>();
                        }
                        dependents[result].Add(parameter);
                    }
                }
            }
            return dependents;
        }

        /// <summary>
        /// Detaches every handler this class attached, disposes the diagram and clears the step
        /// list. It drops the external inputs object and all subscribers, so nothing is referenced
        /// after teardown.
        /// </summary>
        protected override void DetachEvents()
        {
            base.DetachEvents();
            if (workflowDiagramInformation != null)
            {
                workflowDiagramInformation.ModifiedChanged -= workflowDiagramInformation_ModifiedChanged;
                workflowDiagramInformation.Dispose();
            }
            workflowDiagramInformation = null;

            if (stepIds != null)
            {
                stepIds.ModifiedChanged -= stepIdsModifiedChanged;
                stepIds.Clear();
            }

            if (Children != null)
            {
                Children.ObjectAdded -= stepObjectAdded;
                Children.ObjectRemoved -= stepObjectRemoved;
            }

            externalInputDiagramObject = null;

            stepAdded = null;
            stepRemoved = null;
            executingStep = null;
            executedStep = null;
            suspendStateChanged = null;
        }

        /// <summary>
        /// Builds a fresh map on each read of the last validation results of leaf steps, found by
        /// descending through nested workflows.
        /// </summary>
        public Dictionary<IExecutable, List<ValidationResult>> LastValidationResultsByExecutables
        {
            get
            {
                var results = new Dictionary<IExecutable, List<ValidationResult>>();
                getLastValidationForExecutable(this, results);
                return results;
            }
        }

        private static void getLastValidationForExecutable(IExecutable executable, Dictionary<IExecutable, List<ValidationResult>> lastValidationResultsByExecutables)
        {
            var dependentWorkflow = executable as IWorkflow;
            if (dependentWorkflow != null)
            {
                foreach (var step in dependentWorkflow.Steps)
                {
                    getLastValidationForExecutable(step, lastValidationResultsByExecutables);
                }
            }
            else
            {
                // Leaf steps without results are left out, and each list is copied so the caller
                // cannot change the step's own list.
                if (executable?.LastValidationResults?.Count > 0)
                {
                    lastValidationResultsByExecutables.Add(executable, new List<ValidationResult>(executable.LastValidationResults));
                }
            }
        }

        protected override void InvalidateDiagram()
        {
            // Only the first diagram object is invalidated; a missing or empty diagram does
            // nothing.
            if (workflowDiagramInformation != null && workflowDiagramInformation.DiagramObjects.Count > 0)
            {
                workflowDiagramInformation.DiagramObjects[0].Invalidate();
            }
        }

        public override bool AreAllTextParametersInternal()
        {
            // True only when the base and every step report all text parameters as internal. A
            // step id that no longer resolves makes the answer false.
            var inherited = base.AreAllTextParametersInternal();
            if (inherited)
            {
                foreach (var id in StepIds)
                {
                    var step = ServiceManager.ObjectBrowserService.GetObject<IExecutable>(id);
                    if (step == null)
                    {
                        inherited = false;
                        break;
                    }

                    inherited &= step.AreAllTextParametersInternal();
                    if (!inherited)
                    {
                        break;
                    }
                }
            }

            return inherited;
        }

        /// <summary>
        /// Gives each new instance an empty diagram and step list before the executable
        /// initialisation wires their events.
        /// </summary>
        protected override void InitializeObject()
        {
            base.InitializeObject();
            workflowDiagramInformation = new DiagramInformation();
            stepIds = new ObjectIdentifierCollection();
        }

        /// <summary>
        /// Seeds the flags from the virtual hooks and wires the change and Children events. It then
        /// opens the step list and locks the copy cache so CreateInitialWorkflowSteps can add
        /// steps. The nested finally blocks unlock the cache before restoring the flag.
        /// </summary>
        protected override void InitializeExecutableObject()
        {
            base.InitializeExecutableObject();
            allowStepChanges = GetInitialAllowStepChangesValue();
            allowLinkedParameters = GetInitialAllowLinkedParametersValue();
            workflowDiagramInformation.ModifiedChanged += workflowDiagramInformation_ModifiedChanged;
            stepIds.ModifiedChanged += stepIdsModifiedChanged;
            if (Children != null)
            {
                Children.ObjectAdded += stepObjectAdded;
                Children.ObjectRemoved += stepObjectRemoved;
            }

            var saveAllowStepChanges = allowStepChanges;
            try
            {
                allowStepChanges = true;
                ServiceManager.ObjectBrowserService.LockObjectBrowserCopyCache();
                try
                {
                    ServiceManager.ObjectBrowserService.AddObjectToCopyCache(this);
                    CreateInitialWorkflowSteps();
                }
                finally
                {
                    ServiceManager.ObjectBrowserService.UnlockObjectBrowserCopyCache();
                }
            }
            finally
            {
                allowStepChanges = saveAllowStepChanges;
            }
        }

        /// <summary>
        /// Creates the external inputs diagram object with a width of 140, tagged with this
        /// workflow's identifier. It is added only when a diagram and its object list exist.
        /// </summary>
        private void initializeExternalSourcesDiagramObject()
        {
            externalInputDiagramObject = new WorkflowInputDiagramObject(this)
                                             {
                                                 Width = 140,
                                                 Tag = GetObjectIdentifier()
                                             };

            WorkflowDiagramInformation?.DiagramObjects?.Add(externalInputDiagramObject);
        }
    }
}
