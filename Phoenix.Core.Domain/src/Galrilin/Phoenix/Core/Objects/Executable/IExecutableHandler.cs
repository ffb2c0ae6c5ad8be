using System;
using System.Collections.Generic;

using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Plotting.Mapping;

namespace Galrilin.Phoenix.Core.Objects.Executable;

/// <summary>
/// Raised when a result's value changes, so dependents can refresh.
/// </summary>
public delegate void ResultChangedEventHandler(object sender, ResultChangedEventArgs e);

/// <summary>
/// base interface for any object supporting execution.
/// </summary>
[FriendlyName(typeof(IExecutable), "Galrilin.Phoenix.Core.Objects.Executable.Messages", "iexecutable.friendly.name")]
public interface IExecutable : IObject, IModifiable, IDisposable, IAuditable, IHelpInfoProvider, Tasking.ITaskListProvider, IDiagrammableObject, Diagramming.IDiagramInformationProvider
{
	/// <summary>
	/// Gets the name of the object type.
	/// </summary>
	/// <value>The name of the object type.</value>
	Types.ResourceString ObjectTypeName
	{
		get;
	}

	/// <summary>
	/// Gets the object type description.
	/// </summary>
	Types.ResourceString ObjectTypeDescription
	{
		get;
	}

	/// <summary>
	/// Gets the instructions.
	/// </summary>
	/// <value>The instructions.</value>
	Types.ResourceString Instructions
	{
		get;
	}

	/// <summary>
	/// Executes this instance.
	/// </summary>
	/// <returns>true if execution is successful</returns>
	ExecutionResult Execute();

	/// <summary>
	/// Preparation to Execute this instance.
	/// </summary>
	/// <returns>true if preview is successful</returns>
	ExecutionResult PreviewResults();

	/// <summary>
	/// Executes this instance asynchronously
	/// </summary>
	void ExecuteAsync();

	/// <summary>
	/// Validates and previews this instance asynchronously
	/// </summary>
	void PreviewResultsAsync();

	/// <summary>
	/// Gets a value indicating whether this instance supports 64 bit execution.
	/// </summary>
	bool Supports64BitExecution
	{
		// Tells callers whether this step may be run in a 64-bit process.
		get;
	}

	/// <summary>
	/// Called by the client to determine if their requested execution should be canceled.
	/// </summary>
	bool IsExecutionCancelRequested
	{
		// Long-running work should poll this and stop early once it is true.
		get;
	}

	/// <summary>
	/// Clears the results.
	/// </summary>
	void ClearResults();

	/// <summary>
	/// true if the executable has successfully executed without error
	/// </summary>
	bool ExecutedSuccessfully
	{
		get;
	}

	/// <summary>
	/// true if the executable has been executed
	/// </summary>
	bool HasExecuted
	{
		get;
	}

	/// <summary>
	/// true if the executable has been executed with a warning
	/// </summary>
	bool HasWarnings
	{
		get;
	}

	/// <summary>
	/// get setting text
	/// </summary>
	string GetSettingsText();

	/// <summary>
	/// Gets or sets the add'l description comment
	/// </summary>
	/// <value>The description comment.</value>
	string DescriptionComment
	{
		get;
		set;
	}

	/// <summary>
	/// Gets the last execution result.
	/// </summary>
	/// <value>The last execution result.</value>
	ExecutionResult LastExecutionResult
	{
		get;
	}

	/// <summary>
	/// Gets the last validation results.
	/// </summary>
	/// <value>The last validation results.</value>
	List<ValidationResult> LastValidationResults
	{
		get;
	}

	/// <summary>
	/// Time of the most recent run, kept alongside LastExecutionResult.
	/// </summary>
	System.DateTime LastExecutionDateTime
	{
		get;
	}

	/// <summary>
	/// Flags value, so several states can hold at once; see ExecutionState for the combined values.
	/// </summary>
	ExecutionState ExecutionState
	{
		get;
		set;
	}

	/// <summary>
	/// Write-only, so internal code can set the state by a separate path from the public
	/// ExecutionState setter.
	/// </summary>
	ExecutionState InternalExecutionState
	{
		set;
	}

	/// <summary>
	/// Continues the execution, assuming it was paused due an external execution in a StepByStep workflow
	/// </summary>
	void ContinueExecution();

	/// <summary>
	/// Group name for datasource parameters in this executable
	/// </summary>
	Types.ResourceString GetDatasourceParameterGroupName();

	/// <summary>
	/// Input datastore parameters.
	/// Not all executables have this feature, still it's part of the base interface becuase it's cumbersome to have a common
	/// base class between plottable and non-plottable executables. Any of the collection parameters used in this executable
	/// will be removed when updating results.
	/// </summary>
	Mapping.DatasourceParameterCollection DatasourceParameters
	{
		get;
	}

	/// <summary>
	/// Not all executables have this feature, still it's part of the base interface because it's cumbersome to have a common
	/// base class between plottable and non-plottable executables. Any of the collection results used in this executable
	/// will be removed when updating results.
	/// </summary>
	Mapping.DatasourceResultCollection DatasourceResults
	{
		get;
	}

	/// <summary>
	/// Parameters and results are grouped for display; each item points back to its group through
	/// its own group property.
	/// </summary>
	Collections.GenericCollection<ParameterGroup> ParameterGroups
	{
		get;
	}

	Collections.GenericCollection<ResultGroup> ResultGroups
	{
		get;
	}

	/// <summary>
	/// Gets the automatically created and maintained settings result.
	/// </summary>
	Common.Text.TextObjectResult SettingsResult
	{
		get;
	}

	/// <summary>
	/// Gets the automatically created and maintained warnings and error messages result.
	/// </summary>
	Common.Text.TextObjectResult WarningsErrorsResult
	{
		get;
	}

	/// <summary>
	/// Identifiers of steps that run before this one in the workflow; SubsequentStepIds holds those
	/// that follow.
	/// </summary>
	Collections.GenericCollection<ObjectIdentifier> PrerequisiteStepIds
	{
		get;
	}

	Collections.GenericCollection<ObjectIdentifier> SubsequentStepIds
	{
		get;
	}

	/// <summary>
	/// Returns the parameter object of a specific Id
	/// </summary>
	IParameter GetParameter(Guid id);

	/// <summary>
	/// Returns the result object of a specific Id
	/// </summary>
	IResult GetResult(Guid id);

	/// <summary>
	/// True when something changed after the last run; the reasons are the flags in
	/// ResultOutOfDateReasonType.
	/// </summary>
	bool ResultsOutOfDate
	{
		get;
	}

	/// <summary>
	/// True when the step needs running before its results can be used.
	/// </summary>
	bool RequiresExecution
	{
		get;
	}

	/// <summary>
	/// Creates an identical new instance, with new object Ids
	/// The new template is not considered part of the workflow.
	/// </summary>
	IExecutable CreateTemplate();

	/// <summary>
	/// Creates an identical new instance, with new object Ids. Specify the new object parent.
	/// The new template is not considered part of the workflow.
	/// </summary>
	IExecutable CreateTemplate(IObject newParent);

	/// <summary>
	/// Creates an identical new instance, with the same object Ids 
	/// but the parent of the new executable is nulled out so it's not part of the parent project.
	/// </summary>
	IExecutable CreateNewInstance();

	/// <summary>
	/// Creates an identical new instance, with the same object Ids sets the new object parent.
	/// The new action is considered part of the project, but not part of the workflow.
	/// </summary>
	IExecutable CreateNewInstance(IObject newParent);

	/// <summary>
	/// Identifier of the template this instance came from; used together with LinkedToTemplate.
	/// </summary>
	Guid TemplateId
	{
		get;
		set;
	}

	/// <summary>
	/// Identifier of the executable this one was copied from.
	/// </summary>
	ObjectIdentifier SourceExecutableId
	{
		get;
		set;
	}

	bool LinkedToTemplate
	{
		get;
		set;
	}

	bool IsTemplate
	{
		get;
		set;
	}

	/// <summary>
	/// Steps that depend on this one's outputs, so changing it may invalidate them.
	/// </summary>
	List<IExecutable> GetDownStreamExecutables();

	bool IsPartOfWorkflow
	{
		get;
	}

	Workflow.IWorkflow Workflow
	{
		get;
	}

	Workflow.IWorkflow RootWorkflow
	{
		get;
	}

	Common.InternalDatasourceFolderObject InternalDatasourceFolder
	{
		get;
	}

	/// <summary>
	/// Result objects produced by this step, as a list of IObject rather than IResult.
	/// </summary>
	IList<IObject> Results
	{
		get;
	}

	Mapping.MappingEventListener MappingEventListener
	{
		get;
	}

	/// <summary>
	/// Returns the validation results.
	/// </summary>
	List<ValidationResult> Validate();

	/// <summary>
	/// Returns true if object is valid 
	/// </summary>
	Boolean IsValidToExecute();

	/// <summary>
	/// Event indicating that the object has started its execution process
	/// </summary>
	event EventHandler ExecuteBeginning;

	/// <summary>
	/// Event indicating that the object has completed its execution process.
	/// </summary>
	event ExecuteCompleteHandler ExecuteComplete;

	/// <summary>
	/// Raised when part of the run is done, ahead of ExecuteComplete; sent through
	/// NotifyOfPartialExecutionComplete.
	/// </summary>
	event ExecuteCompleteHandler PartialExecutionComplete;

	event EventHandler AddedToWorkflow;

	event ObjectEventHandler RemovedFromWorkflow;

	/// <summary>
	/// ResultsChanged is for changes to result values; ResultListChanged is for results being added
	/// or removed.
	/// </summary>
	event EventHandler ResultsChanged;

	event EventHandler ResultListChanged;

	bool IsExecuting
	{
		get;
	}

	Common.ResultFolderObject ResultFolder
	{
		get;
	}

	bool IsInitialWorkflowStep
	{
		get;
	}

	bool IsLeafWorkflowStep
	{
		get;
	}

	/// <summary>
	/// A step may be valid yet not licensed, so both this and IsValidToExecute gate a run.
	/// </summary>
	bool IsLicensedToExecute
	{
		get;
	}

	IParameter SelectedParameter
	{
		get;
		set;
	}

	IResult SelectedResult
	{
		get;
		set;
	}

	/// <summary>
	/// Filter text for the shown results; changing it raises ResultFilterChanged.
	/// </summary>
	string ResultFilter
	{
		get;
		set;
	}

	event EventHandler ResultFilterChanged;

	System.Drawing.Color GetDiagramObjectInitialBackColor();

	event EventHandler ValidationComplete;

	event EventHandler<ParameterEventArgs> SelectedParameterChanged;

	event EventHandler<ResultEventArgs> SelectedResultChanged;

	/// <summary>
	/// Callbacks for the asynchronous paths started by ExecuteAsync and PreviewResultsAsync.
	/// </summary>
	AsynchronousExecutionCompleteHandler AsynchronousExecutionComplete
	{
		get;
		set;
	}

	AsynchronousPreviewPreparedHandler AsynchronousPreviewPrepared
	{
		get;
		set;
	}

	/// <summary>
	/// Holds the executable, workflow and project ids that the current run claims.
	/// </summary>
	IExecutionLock ExecutionLock
	{
		get;
		set;
	}

	/// <summary>
	/// Lets running code report an interim result; this raises PartialExecutionComplete.
	/// </summary>
	void NotifyOfPartialExecutionComplete(ExecutionResult partialExecutionResult);

	/// <summary>
	/// Asks an object to return the groupings of any internal executables that represents
	/// their 'true' execution graph, and real progress can thus be monitored via the progress bar.
	/// This will skip objects for which all outputs are published.
	/// </summary>
	/// <returns>
	/// The List of IPPAPhiExecutables with relevant execution groupings.
	/// If there are no groupings, then the List will contain this instance.
	/// </returns>
	IList<IObject> GetExecutionGraph();

	/// <summary>
	/// Asks an object to return the groupings of any internal executables that represents
	/// their 'true' execution graph, and real progress can thus be monitored via the progress bar.
	/// This will skip objects for which all outputs are published.
	/// </summary>
	/// <param name="executables">Executables to run.</param>
	/// <returns>
	/// The List of IPPAPhiExecutables with relevant execution groupings.
	/// If there are no groupings, then the List will contain this instance.
	/// </returns>
	IList<IObject> GetExecutionGraph(IList<IObject> executables);

	/// <summary>
	/// Recursively get all sources,
	/// For each sourced parameter, go to the sourced object and get its sources using the same mechanism.
	/// If the sourced parameter isn't sourced, or if the source isn't an IExecutable, add it to the top-most sources list.
	/// Different sources may be sourced by the same executable. In this case, add all top-most sources, but only walk the 
	/// subtree of that shared ancestor once; no need to recurse up multiple identical trees.
	/// </summary>
	/// <returns>A list containing the top-most sources of this executable. </returns>
	IList<IObject> GetTopMostSources();

	/// <summary>
	/// Get the Ids of all children that must be present in order to merge this executable
	/// </summary>
	List<Guid> GetGuidsRequiredForMerge();

	/// <summary>
	/// Return true if the executable's outputs have dynamic columns which need to generate to make downstream validation
	/// succeed.  Return false if if able to fabricate fake column content when not executed.
	/// </summary>
	bool OutputColumnsRequireExecutionForValidation { get; }

	/// <summary>
	/// Returns true if the inputs of the <paramref name="executable"/> have dynamic columns which need to
	/// generate to make downstream validation succeed. Returns false if the result used to determine the information
	/// of inputs could be fabricated even if the target executable hasn't finished execution, so that
	/// downstreams don't have to wait for target executable to finish in order to validate themselves.
	/// </summary>
	/// <param name="executable">The executable to cehck if the inputs of it require execution in order to validation downstreams</param>
	/// <returns>true if the inputs of the <paramref name="executable"/> have dynamic columns which need to
	/// generate to make downstream validation succeed; otherwise, false.</returns>
	bool GetInputExecutablesOutputColumnsRequireExecutionForValidation(IExecutable executable);

	/// <summary>
	/// Brings the workflow's virtual results in line with this step's current results.
	/// </summary>
	void SyncWorkflowVirtualResults();

	event ExternalValidateExecutableEventHandler ExternalValidation;

	/// <summary>
	/// Remote runs may also need console mode, as RequiresConsoleModeForRemoteExecution reports.
	/// </summary>
	bool CanExecuteRemotely();

	bool RequiresConsoleModeForRemoteExecution();

	String GetJobInformation();

	/// <summary>
	/// Marks a run sent straight to the remote service rather than through the workflow.
	/// </summary>
	bool IsDirectRpsExecution
	{ get; set; }

	/// <summary>
	/// Gets whether the executables can successfully produce and publish Intermediate Results
	/// </summary>
	bool CanProduceIntermediateResults();

	/// <summary>
	/// Used to determine if all text parameters are internal, and thus we are doing a simple run
	/// </summary>
	bool AreAllTextParametersInternal();

	event EventHandler RequestShowResultsPanel;

	/// <summary>
	/// Show the results panel; download result files if they are remote.
	/// </summary>
	void ShowResultsPanel();

	/// <summary>
	/// Show the progress log files, if available.  Return true if any log files were opened.
	/// </summary>
	bool ShowProgressLogFiles();

	/// <summary>
	/// Watch files that had just been touched if we don't get any update messages from RPS because it crashed.
	/// </summary>
	/// <remarks>This only works for having logged into PHX using WAP with a netAccount for NT rules security.</remarks>
	void WatchFiles(params string[] files);

	/// <summary>
	/// Forces an update of the watched files.
	/// </summary>
	void ForceUpdateWatchedFiles();

	/// <summary>
	/// Tell this executable not to create any default internal input mappings in its validation code
	/// </summary>
	bool DeterminePredefinedMappingsEnabled
	{
		get;
		set;
	}

	/// <summary>
	/// Check this before reading ResultShortcutRules, which is meaningful only when rules exist.
	/// </summary>
	bool HasResultShortcutRules
	{
		get;
	}

	ResultOutputShortcutRules ResultShortcutRules
	{
		get;
	}

	/// <summary>
	/// When true, parameters fed from an internal source are kept out of view.
	/// </summary>
	bool HideInternallyMappedParameters
	{
		get;
	}

	/// <summary>
	/// When true, result groups come from GetGroupNameForResult rather than the default grouping.
	/// </summary>
	bool CustomResultGrouping
	{
		get;
	}

	/// <summary>
	/// Gets the result Group name.
	/// </summary>
	/// <param name="result">The result.</param>
	Types.ResourceString GetGroupNameForResult(IResult result);

	/// <summary>
	/// Set while making batches of changes so out-of-date notifications are not raised for each
	/// one; it must be cleared afterwards.
	/// </summary>
	bool SuspendOutOfDateEvents
	{
		get;
		set;
	}

	bool IsUnloaded
	{
		get;
	}

	/// <summary>
	/// Releases loaded content; IsUnloaded reports the outcome.
	/// </summary>
	void Unload();

	/// <summary>
	/// The settings name - name of the settings file, could be different from the executable name
	/// </summary>
	string ObjectSettingsName { get; set; }

	/// <summary>
	/// Returns the version of the object's settings and formatted display text (or empty string)
	/// </summary>
	string GetSettingsVersionText();
}

/// <summary>
/// Which view a selection is made for.
/// </summary>
public enum ExecutableSelectionMode
{
	Default,
	Diagram,
	Setup,
	Results
}

/// <summary>
/// Anything whose identity is given by an executable component id, such as parameters and results.
/// </summary>
public interface IExecutableComponentIdProvider
{
	IExecutableComponentId Id
	{
		get;
	}
}

/// <summary>
/// Ties a component to the executable that uses it and to its owner, which can differ; cloneable so
/// copies can be re-pointed.
/// </summary>
public interface IExecutableComponentId : ICloneable, IDisposable
{
	Guid Id
	{
		get;
	}

	/// <summary>
	/// Settable so a copied component can be moved to a new executable; the change raises
	/// ExecutableIdChanged.
	/// </summary>
	Guid ExecutableId
	{
		get;
		set;
	}

	Guid OwnerId
	{
		get;
		set;
	}

	IExecutable GetExecutable();

	IExecutable GetOwner();

	event EventHandler ExecutableIdChanged;
}

/// <summary>
/// Identifies what holds a run: executable, workflow and project.
/// </summary>
public interface IExecutionLock
{
	Guid ExecutableId
	{
		get;
	}

	Guid WorkflowId
	{
		get;
	}

	Guid ProjectId
	{
		get;
	}
}

/// <summary>
/// Any executable that has an "InputFileParameter"-like parameter that contains a list of File Inputs, maximum will be &lt; 20.
/// </summary>
public interface IInputFileParameterProvider : IOperationalObject
{
	/// <summary>
	/// Group containing additional input file parameters
	/// </summary>
	ParameterGroup AdditionalInputFileParameters
	{
		get;
	}

	/// <summary>
	/// Update parameters based on the current NumFileInputs.  Fire notification events as appropriate.
	/// </summary>
	void UpdateParameters();

	/// <summary>
	/// Total number of desired inputs.
	/// </summary>
	int NumFileInputs { get; set; }
}

/// <summary>
/// Named settings attached to one executable.
/// </summary>
public interface IObjectSettings
{
	string Name { get; set; }
	string ObjectType { get; }
	string DisplayCaption { get; }
	IExecutable Executable { get; }
}

public interface IObjectSettingsImportProperties
{
	/// <summary>
	/// Json file settings provider
	/// </summary>
	string FileName { get; set; }

	/// <summary>
	/// Import json only, do not upgrade settings
	/// </summary>
	bool JsonOnlyMode { get; set; }
}

/// <summary>
/// Functionality provided only to a subset of local IExecutables (parameters != results)
/// </summary>
public interface IOperationalObject : IExecutable
{
	/// <summary>
	/// List of excludes that have been applied to this OperationalObject's plots
	/// </summary>
	/// <remarks>
	/// When a new OperationalObject is created and mapped to an existing Operational
	/// object, any PlotDefinition that has been excluded will not be available to the
	/// new OperationalObject's plot panel
	/// </remarks>
	System.Collections.ObjectModel.ReadOnlyCollection<Guid> PlotDefinitionExclusions
	{
		get;
	}

	void AddPlotDefinitionExclusion(Guid definitionId);

	void RemovePlotDefinitionExclusion(Guid definitionId);
}

/// <summary>
/// Called with a newly created source object so the parameter can fill it.
/// </summary>
public delegate void PopulateNewSourceDelegate(Object newSource);

/// <summary>
/// Input slot of an executable, filled by an input object or by a mapped result.
/// </summary>
public interface IParameter : IExecutableComponentIdProvider, Phoenix.Core.UI.IListItemSupport, IModifiable, IDisposable, ISerializableObject, System.Runtime.Serialization.ISerializable
{
	Types.ResourceString Name
	{
		get;
		set;
	}

	Types.ResourceString Description
	{
		get;
		set;
	}

	string DisplayText
	{
		get;
		set;
	}

	string ParameterType
	{
		get;
		set;
	}

	Boolean Required
	{
		get;
		set;
	}

	/// <summary>
	/// Types the parameter takes; CanAcceptObject decides for a given object.
	/// </summary>
	IList<Type> AcceptedTypes
	{
		get;
	}

	bool CanAcceptObject(object obj);

	/// <summary>
	/// Setting this raises InputObjectChanging before and InputObjectChanged after the change.
	/// </summary>
	Object InputObject
	{
		get;
		set;
	}

	Tasking.TaskItemCategory ParameterCategory
	{
		get;
	}

	IParameterId ParameterId
	{
		get;
	}

	IExecutable Executable
	{
		get;
	}

	/// <summary>
	/// When locked, the parameter's input should not be changed.
	/// </summary>
	Boolean Locked
	{
		get;
	}

	/// <summary>
	/// Id of the result feeding this parameter when it is mapped.
	/// </summary>
	IResultId MappedResultId
	{
		get;
	}

	bool SupportsInternalSource
	{
		get;
	}

	bool SupportsExternalSource
	{
		get;
		set;
	}

	/// <summary>
	/// Whether an internal source is allowed and whether the user may edit it; see
	/// InternalSourceMode.
	/// </summary>
	InternalSourceMode InternalSourceMode
	{
		get;
		set;
	}

	void SetupInternalSource();

	bool PromoteWhenInternal
	{
		get;
		set;
	}

	bool IsMappedToInternalSource
	{
		get;
		set;
	}

	bool IsLinkedParameter
	{
		get;
	}

	event Collections.ItemReplacedEventHandler<object> InputObjectChanged;

	event Collections.ItemReplacedEventHandler<object> InputObjectChanging;

	event EventHandler<InputObjectAcceptingEventArgs> InputObjectAccepting;

	event EventHandler DisplayTextChanged;

	event EventHandler IsMappedToInternalSourceChanged;

	event EventHandler PromoteWhenInternalChanged;

	PopulateNewSourceDelegate PopulateNewSourceObject
	{
		get;
		set;
	}

	/// <summary>
	/// The parameter's group -- a warning is generated if not assigned?
	/// </summary>
	ParameterGroup ParameterGroup
	{
		get;
		set;
	}

	bool PrimaryParameter
	{
		get;
		set;
	}

	bool SupportsCopyMappedToInternalSource
	{
		get;
		set;
	}

	void CopyInternalInputToLibrary();

	bool AllowUserInputChange
	{
		get;
		set;
	}

	event EventHandler SupportsInternalSourceChanged;

	event EventHandler AllowUserInputChangeChanged;

	/// <summary>
	/// When true, this parameter is left as it is when parameters are reset.
	/// </summary>
	bool SkipReset
	{
		get;
		set;
	}
}

/// <summary>
/// Identifier that resolves back to its parameter.
/// </summary>
public interface IParameterId : IExecutableComponentId
{
	IParameter GetParameter();
}

public delegate void ParameterEventHandler(object sender, ParameterEventArgs e);

/// <summary>
/// Executable that can take over the data of another executable it replaces.
/// </summary>
public interface IReplacableExecutable : IExecutable
{
	IReplaceExecutableHandler GetReplaceExecutableHandler(IExecutable source);
}

/// <summary>
/// Returns true if the source parameter's data was moved to the target parameter.
/// </summary>
public delegate bool IReplaceExecutableReassignParameterDelegate(IExecutable source, IParameter sourceParameter, IExecutable targetObject, IParameter targetParameter);

public interface IReplaceExecutableHandler
{
	IExecutable Owner
	{
		get;
	}

	IExecutable Source
	{
		get;
	}

	void ReplaceData(IReplaceExecutableReassignParameterDelegate reassignParameterDelegate);
}

/// <summary>
/// Output slot of an executable; its value is ResultObject and it may feed dependent parameters.
/// </summary>
public interface IResult : IExecutableComponentIdProvider, Phoenix.Core.UI.IListItemSupport, IModifiable, IHelpInfoProvider, IDisposable
{
	Types.ResourceString Name
	{
		get;
		set;
	}

	/// <summary>
	/// Path name of the result, built in reverse order.
	/// </summary>
	string ReversePathName
	{
		get;
	}
	string ResultType
	{
		get;
		set;
	}

	Types.ResourceString Description
	{
		get;
		set;
	}

	string DisplayText
	{
		get;
		set;
	}

	IResultId ResultId
	{
		get;
	}

	Object ResultObject
	{
		get;
		set;
	}

	void ClearResult();

	IExecutable Executable
	{
		get;
	}

	Boolean Locked
	{
		get;
	}

	/// <summary>
	/// Ids of parameters fed by this result; changes raise DependentParametersChanged.
	/// </summary>
	Collections.GenericCollection<IParameterId> DependentParameters
	{
		get;
	}

	/// <summary>
	/// Publication setting; Inherited takes the value from the enclosing scope, and a change raises
	/// PublishedStateChanged.
	/// </summary>
	ResultPublishedState PublishedState
	{
		get;
		set;
	}

	bool IsVisibleInParentWorkflow
	{
		get;
	}

	bool IsLinkedResult
	{
		get;
	}

	bool IsPrimaryResult
	{
		get;
		set;
	}

	bool SupportsCopyTo
	{
		get;
	}

	Types.ResourceString CopyToCaption
	{
		get;
	}

	void CopyToLibrary();

	/// <summary>
	/// The result's group -- a warning is generated if not assigned?
	/// </summary>
	ResultGroup ResultGroup
	{
		get;
		set;
	}

	event EventHandler DependentParametersChanged;

	event EventHandler<Types.ObjectChangedEventArgs<ResultPublishedState>> PublishedStateChanged;

	event EventHandler ResultObjectChanged;

	event EventHandler DisplayTextChanged;
}

/// <summary>
/// Identifier that resolves back to its result.
/// </summary>
public interface IResultId : IExecutableComponentId
{
	IResult GetResult();
}

/// <summary>
/// Factory for results of one type; the caller must keep names unique.
/// </summary>
public interface IResultTypeCreator
{
	/// <summary>
	/// Create a result of this type
	/// </summary>
	/// <param name="owner">The executable that's calling this method</param>
	/// <param name="name">Desired name for the result.  No unique suffix will be appended; this is the caller's responsibility</param>
	IResult CreateResult(IExecutable owner, Galrilin.Phoenix.Core.Types.ResourceString name);
}

public interface ISelectiveLinkedParameterSupport
{
	// used to exclude a particular parameter when adding to the results drawer
	bool IncludeParameter(IParameter parameter);
}

/// <summary>
/// Executable that passes its input through to one output, with column definitions describing the
/// data.
/// </summary>
public interface ISourcePassthrough : IExecutable
{
	/// <summary>
	/// The input object to the object
	/// </summary>
	IObject InputObject
	{
		get;
		set;
	}

	IResult InputResult
	{
		get;
		set;
	}

	IParameter InputParameter
	{
		get;
	}

	/// <summary>
	/// The output result from this object
	/// </summary>
	IResult OutputResult
	{
		get;
	}

	DataLinkColumnDefinition[] ColumnDefinitions
	{
		get;
	}

	/// <summary>
	/// Moves a definition to a new position; newIndex is the target position among
	/// ColumnDefinitions.
	/// </summary>
	void MoveColumnDefinition(DataLinkColumnDefinition definition, int newIndex);

	DataLinkColumnDefinition AddColumnDefinition(string columnName, Type dataType, bool required, int index);

	void RemoveColumnDefinition(DataLinkColumnDefinition definition);
}

/// <summary>
/// Operation whose run can be paused and resumed; changes raise SuspendStateChanged.
/// </summary>
public interface ISuspendableOperation
{
	void SuspendExecution();

	void ResumeExecution();

	bool IsSuspended
	{
		get;
	}

	event SuspendStateChangedEventHandler SuspendStateChanged;
}

/// <summary>
/// Supplies results that are exposed without being stored as the executable's own results.
/// </summary>
public interface IVirtualResultProvider
{
	IList<VirtualResult> VirtualResults
	{
		get;
	}
}

public enum InternalSourceMode
{
	/// <summary>
	/// Parameter can not be Mapped To Internal Source
	/// e.g. FileInput that accepts only files 
	/// </summary>
	None,
	/// <summary>
	/// Parameter supports Mapped To IObject Mode
	/// or when existing IObject is assigned to this parameter as an input 
	/// </summary>
	ModifiableByUser,
	/// <summary>
	/// Parameter non-modifiable version of ModifiableByUser property parameter.
	/// </summary>
	NonModifiableByUser
}

/// <summary>
/// Flags, so several reasons combine; for example, MappingsChanged with SourceChanged gives 6, and
/// 0 means up to date.
/// </summary>
[Flags]
public enum ResultOutOfDateReasonType
{
	NotOutOfDate = 0,
	ObjectPropertiesChanged = 1,
	MappingsChanged = 2,
	SourceChanged = 4,
	SourceDataChanged = 8
}

/// <summary>
/// How an output file is taken in: imported, as a shortcut, as binary, or left out.
/// </summary>
public enum ResultOutputFileFormatType
{
	Import,
	ImportAsShortcut,
	ImportAsBinary,
	Exclude
}

public enum ResultPublishedState
{
	Default,
	Published,
	NotPublished,
	Inherited
}

public delegate void SuspendStateChangedEventHandler(object sender, SuspendStateChangedEventArgs e);

public delegate void WorkflowExecutionEventHandler(object sender, WorkflowExecutionEventArgs e);

public delegate void CancelExecutableEventHandler(object sender, CancelExecutableEventArgs e);

public delegate void ExecutableEventHandler(object sender, ExecutableEventArgs e);

public delegate void ExecuteCompleteHandler(object sender, ExecuteCompleteEventArgs e);

public delegate void AsynchronousExecutionCompleteHandler(object sender, ExecuteCompleteEventArgs e);

public delegate void AsynchronousPreviewPreparedHandler(object sender, ExecuteCompleteEventArgs e);

/// <summary>
/// Bit flags. Ready is 0, so test for it by equality, since a flag test for Ready is true for every
/// value.
/// </summary>
[Flags]
public enum ExecutionState
{
	Ready = 0,
	Executing = 1,
	YieldingExecution = 2,
	ReclaimingExecution = 4,
	Executed = 8,
	Failed = 0x10,
	NotSelectedToExecute = 0x20,
	PreviousStepFailed = 0x40,
	Unchangeable = 128,
	Remotely = 256,
	Parallel = 512,
	ReadyToDisconnect = 1024,

	/// <summary>
	/// Combined states; ExecutingRemotelyInParallel is 1 + 256 + 512 = 769, so an exact compare
	/// with ExecutingRemotely does not match it.
	/// </summary>
	ExecutingUnchangeable = Executing | Unchangeable,
	ExecutingRemotely = Executing | Remotely,
	ExecutingRemotelyInParallel = ExecutingRemotely | Parallel,
}

/// <summary>
/// Kept for backward compatibility only. Its values count up from 0 while ExecutionState uses bits,
/// so a plain cast does not map them: Executed is 4 here but 8 there.
/// </summary>
[Obsolete("This type is for the backward compatibility only, use ExecutionState type instead.")]
internal enum ExecutableStatusType
{
	Ready,
	Executing,
	YieldingExecution,
	ReclaimingExecution,
	Executed,
	Failed,
	NotSelectedToExecute,
	PreviousStepFailed,
	ExecutingRemotely,
	ExecutingOnGrid
}

/// <summary>
/// Lets outside code take part in validating an executable.
/// </summary>
public delegate void ExternalValidateExecutableEventHandler(Object sender, ValidateExecutableEventArgs e);

/// <summary>
/// Produces a result object on demand, when it is needed rather than up front.
/// </summary>
public delegate object GetResultObjectCallback();

internal delegate void SetDiagramObjectHeightDelegate();
