using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using Galrilin.Phoenix.Core.Encryption;
using Galrilin.Phoenix.Core.EventLoggers;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.Common.Text;
using Galrilin.Phoenix.Core.Objects.Executable.Exceptions;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Objects.Executable.Tools;
using Galrilin.Phoenix.Core.Objects.Executable.Tools.WindowsPath;
using Galrilin.Phoenix.Core.Objects.Mapping;
using Galrilin.Phoenix.Core.Security;
using Galrilin.Phoenix.Core.Security.Claims;
using Galrilin.Phoenix.Core.Security.Licensing;
using Galrilin.Phoenix.Core.Security.Licensing.Local;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Utils.CoreSettings;
using Galrilin.Phoenix.Core.Workflows;
using System.Linq;
using System.Runtime.CompilerServices;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Daemon.Climate;
using System.Security.Cryptography.X509Certificates;
using Galrilin.Phoenix.Core.Data.Mapping;
using Galrilin.Phoenix.Core.Logging;
using System.Net.NetworkInformation;
using Galrilin.Phoenix.Core.Objects.Executable.Exceptions.ErrorOrWarningReporting;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Interface;
using Galrilin.Phoenix.Core.Objects.Exceptions;
using Galrilin.Phoenix.Core.Objects.Executable.Parameters;
using Galrilin.Phoenix.Core.Objects.Executable.Exceptions.ParameterProcessing;
using Galrilin.Phoenix.Core.Objects.Executable.Results;
using Galrilin.Phoenix.Core.Objects.Executable.Exceptions.ResultProcessing;

namespace Galrilin.Phoenix.Core.Objects.Executable
{   
    /// <summary>
    /// Represents an Executable object.  Do not use directly.
    /// </summary>
	/// <remarks>
	/// <para>
	/// Although ExecutableObject represents a concrete class, it is "virtual", in the sense that it is not useful by itself.
	/// Subclasses of ExecutableObject, of which this type has many, have targeted functionality within the overall ORIANA
	/// system.  ExecutableObject has a wide footprint in terms of its methods and members.  Subclasses override much of its
	/// functionality.
	/// </para>
	/// </remarks>
    [Serializable]
    [CascadingSaveSupport]
	[SupportsTemplate]
    public abstract partial class ExecutableBase : ObjectBase, IExecutable, IDiagrammableObject
    {
        #region Nested Types

        #region Nested type: ExecutionLock

        /// <summary>
        /// Licence code passed for the framework itself.
        /// </summary>
        private const int FRAMEWORK_LICENSE_CODE = 1;
        #endregion

        #endregion

        #region Object ID

        [NonSerialized]
        private static readonly ResourceString _templatePrefix = UICommonResources.Template_prefix;

        #endregion
		#region Variables

		#region local

		/// <summary>
		/// Runtime-only caches. They are not serialized, so they must be rebuilt after loading.
		/// </summary>
		[NonSerialized] private List<ResultParameterPair> _resultParameterPairs;

		[NonSerialized]
		private InternalDatasourceFolderObject _internalDatasourceFolder;

	    [NonSerialized] 
		private ResultFolderObject _resultFolder;

	    [NonSerialized] 
		private IParameter _selectedParameter;

	    [NonSerialized] 
		private Guid _selectedResultId;

	    [NonSerialized]
	    private bool _isUnloaded;

        [NonSerialized]
        private IList<Guid> _executingGraphIds;

		#endregion

		#region serializable

		/// <summary>
		/// Serialized, so the last execution outcome and the last validation results are kept with
		/// the saved step.
		/// </summary>
		private ExecutionResult lastExecutionResult;

		private List<ValidationResult> lastValidationResults;

        private DatasourceParameterCollection datasourceParameters;
        private DatasourceResultCollection datasourceResults;
        private DiagramInformation diagramInformation = new DiagramInformation();
        private TaskItemCollection taskItems = new TaskItemCollection();
        private List<TaskItem> customTaskItems = new List<TaskItem>();

		/// <summary>
		/// Id referring to this executable's internal datasource folder.
		/// </summary>
		private Guid internalDatasourceFolderId;

		/// <summary>
		/// Flag indicating that this executable is a template
		/// </summary>
		private bool isTemplate;

		/// <summary>
		/// Id referring to the Executable's result folder
		/// </summary>
		private Guid resultFolderId;

		private GenericCollection<ParameterGroup> parameterGroups;

        private GenericCollection<ResultGroup> resultGroups;

        /// <summary>
        /// Identifiers (by name) for executables that have an explicit
        /// ordering requirement that this executable must follow.
        /// </summary>
        private GenericCollection<ObjectIdentifier> prerequisiteStepIds;

        /// <summary>
        /// Identifiers (by name) for executables that have an explicit
        /// ordering requirement that this executable must preceed.
        /// </summary>
        private GenericCollection<ObjectIdentifier> subsequentStepIds;

		/// <summary>
		/// A fresh listener is created with each instance. Being serialized, it is saved with the
		/// step.
		/// </summary>
		private MappingEventListener mappingEventListener = new MappingEventListener();

		/// <summary>
		/// Last time this executable was executed.
		/// </summary>
		private DateTime lastExecutionDateTime = DateTime.MinValue;

		/// <summary>
		/// The latest state of the executable.
		/// </summary>
		private ExecutionState executableState;

		/// <summary>
		/// Id of the template that generated this executable
		/// </summary>
		[DoNotRekey]
		private Guid templateId = Guid.Empty;

		/// <summary>
		/// Id of the executable this one was copyied from
		/// </summary>
		[DoNotRekey]
		private ObjectIdentifier sourceExecutableId = null;

		/// <summary>
		/// Object that receives log progress messages
		/// </summary>
		[DoNotRekey]
		private ILogProgressViewer logProgressViewer;
	    /// <summary>
	    /// Text results and the result group used for settings and warning or error output.
	    /// </summary>
	    private TextObjectResult settingsResult;
	    private TextObjectResult warningsErrorsResult;
	    private ResultGroup textOutputResultGroup;
	    private bool isDirectRpsExecution;
	    private ResultOutputShortcutRules resultShortcutRules;
	    #endregion

		#region exe

		/// <summary>
		/// Lock object used to lock execution
		/// </summary>
		[NonSerialized]
		private static readonly object _cancelExecutionLock = new object();

		/// <summary>
		/// If execution cancel was requested
		/// </summary>
		[NonSerialized]
		private static bool _executionCancelRequested;

		/// <summary>
		/// Holds the current execution lock for this Executable. Stored as a variable
		/// so we can make sure it gets released if the exception unrolls clear through
		/// the top of the stack (i.e. Main thread of execution was canceled)
		/// </summary>
		[NonSerialized] 
		private IExecutionLock _executionLock;

		/// <summary>
		/// This is the callback AsynchronousExecutionCompleteHandler that is passed to the 
		/// BegionInvoke call to perform the actual asynchronous execution, so that we can call it
		/// again when the asynchronous processing completes to run the UI callbacks for 
		/// this processing (complete handler)
		/// </summary>
		[NonSerialized] 
		private AsynchronousExecutionCompleteHandler _asynchronousExecutionComplete;

		/// <summary>
		/// This is the callback AsynchronousPreviewPrepared that is passed to the 
		/// BegionInvoke call to perform the actual asynchronous preview, so that we can call it
		/// again when the asynchronous processing complates to run the UI callbacks for 
		/// this processing (preview handler)
		/// </summary>
		[NonSerialized]
		private AsynchronousPreviewPreparedHandler _asynchronousPreviewPrepared;

		/// <summary>
		/// This is the background worker used to run execution in a background thread
		/// </summary>
		[NonSerialized] 
		private BackgroundWorker _asynchronousProcessor;

		/// <summary>
		/// Background thread used to perform the preparation task for preview run in the background
		/// </summary>
		[NonSerialized]
		private BackgroundWorker _asyncPreviewProcessor;

		#endregion

		#region validation

		/// <summary>
		/// Counters that track validation messages and tools.
		/// </summary>
		private int _numberOfErrorMessages;
        private int _numberOfMessages;
        private int _numberOfTools;
		/// <summary>
		/// Validation message for unsupported 64 bit execution.
		/// </summary>
		private const string Validation64BitErrorMessage = "64 bit execution is not supported";

		#endregion

		#endregion
		#region Properties

        /// <summary>
        /// Gets the object type name.
        /// </summary>
        public abstract ResourceString ObjectTypeName { get; }


        /// <summary>
        /// Gets the object type description.
        /// </summary>
        public abstract ResourceString ObjectTypeDescription { get; }

        /// <summary>
        /// Gets instructions for the executable
        /// </summary>
        public abstract ResourceString Instructions { get; }

		#endregion

        /// <summary>
        /// Performs the actual execution of the executable.
        /// </summary>
        /// <param name="executionResult">The result of the execution</param>
        protected abstract void PerformExecute(ExecutionResult executionResult);

		#region Mapping
		/// <summary>
		/// Maps the named column (as specified by the executable's type in the IExecutableType attribute) to the
		/// indicated data table.
		/// </summary>
		/// <param name="columnName">The mapped executable's attribute name</param>
		/// <param name="contextId">The table object identifier</param>
		/// <param name="parameter">The table mapping</param>
		protected void MapColumnToContext(string columnName, Guid contextId, IDatasourceParameter parameter)
		{
			ObjectUtils.MapColumnToContext(columnName, contextId, parameter);
		}

		/// <summary>
		/// Maps the names columns (as specified by the executable's type in the IExecutableType attribute) to the
		/// indicated data table.
		/// </summary>
		/// <param name="columnNames">The mapped executable's column names</param>
		/// <param name="contextId">The table object identifier</param>
		/// <param name="parameter">The table mapping</param>
		protected void MapColumnToContext(string[] columnNames, Guid contextId, IDatasourceParameter parameter)
		{
			ObjectUtils.MapColumnToContext(columnNames, contextId, parameter);
		}

		/// <summary>
		/// Removes the mapping described for the indicated column on the indicated table mapping.
		/// </summary>
		/// <param name="columnName">The mapped executable's column name</param>
		/// <param name="contextId">The indicated table id</param>
		/// <param name="parameter">The indicated table mapping</param>
		protected void UnmapColumnFromContext(string columnName, Guid contextId, IDatasourceParameter parameter)
		{
			ObjectUtils.UnmapColumnFromContext(columnName, contextId, parameter);
		}

		/// <summary>
		/// Removes the mapping for the indicated columns on tht indicated table mapping.
		/// </summary>
		/// <param name="columnNames">The indicated mapped executable's column names</param>
		/// <param name="contextId">The indicated table id</param>
		/// <param name="parameter">The indicated tabl mapping</param>
		public static void UnmapColumnsFromContext(string[] columnNames, Guid contextId, IDatasourceParameter parameter)
		{
			ObjectUtils.UnmapColumnFromContext(columnNames, contextId, parameter);
		}

		/// <summary>
		/// Removes the mapping for the named columns on the tabl mapping.
		/// </summary>
		/// <param name="columnNames">Named colums</param>
		/// <param name="contextId">Tabl object id</param>
		/// <param name="parameter">Table mapping</param>
		protected void UnmapColumnToContext(string[] columnNames, Guid contextId, IDatasourceParameter parameter)
		{
			ObjectUtils.UnmapColumnFromContext(columnNames, contextId, parameter);
		}

		/// <summary>
		/// Reacts to a table mapping added to this executable's collection of table mappings.
		/// <seealso cref="AddDatasourceParameterToWorkflow"/>
		/// </summary>
		/// <param name="e">the new mapping</param>
		protected virtual void OnDatasourceParameterAdded(ItemEventArgs<IDatasourceParameter> e)
		{
		}

		/// <summary>
		/// Reacts to a table mapping removed from the executable's collection of mappings.
		/// <seealso cref="RemoveDatasourceParameterFromWorkflow"/>
		/// </summary>
		/// <param name="e">the removed mapping</param>
		protected virtual void OnDatasourceParameterRemoved(ItemEventArgs<IDatasourceParameter> e)
		{
		}

		/// <summary>
		/// Reacts to a worksheet being set on a datasource mapping
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMappedWorksheetSet(DatasourceChangedEventArgs e)
		{
		}

		/// <summary>
		/// Reacts to a worksheet being removed from a datasource mapping
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMappedWorksheetRemoved(DatasourceChangedEventArgs e)
		{
		}

		/// <summary>
		/// Reacts to a datasource result being set on a datasource mapping
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMappedDatasourceResultSet(DatasourceResultChangedEventArgs e)
		{
		}

		/// <summary>
		/// Reacts to a datasource result being removed from a datasource mapping
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnMappedDatasourceResultRemoved(DatasourceResultChangedEventArgs e)
		{
		}

        #region Mapping Event Handlers

		/// <summary>
		/// Adds datasource parameter, datasource result and its results to the sorted collections and adds events handlers
		/// </summary>
		private void addEventsForMappingProcess()
		{
			// "Seed" the mapping indexes collection with the existing mappings found in this executable
			foreach (IDatasourceParameter executable in DatasourceParameters)
			{
				addDatasourceParameterEvents(executable);
			}
			DatasourceParameters.ModifiedChanged += CollectionModifiedChanged;
            DatasourceParameters.ItemModifiedChanged += CollectionModifiedChanged;
			DatasourceParameters.Added += datasourceParametersDatasourceParameterAdded;
			DatasourceParameters.Removing += datasourceParametersDatasourceParameterRemoving;
			DatasourceParameters.Removed += datasourceParametersDatasourceParameterRemoved;
			DatasourceParameters.Replaced += datasourceParametersDatasourceParameterReplaced;
			DatasourceParameters.Clearing += datasourceParametersDatasourceParametersClearing;

			// "Seed" the mapping indexes collection with the existing mappings found in this executable
			foreach (IDatasourceResult executable in DatasourceResults)
			{
				addDatasourceResultEvents(executable);
			}
			DatasourceResults.ModifiedChanged += CollectionModifiedChanged;
            DatasourceResults.ItemModifiedChanged += CollectionModifiedChanged;
			DatasourceResults.Added += datasourceResultsDatasourceResultAdded;
			DatasourceResults.Removed += datasourceResultsDatasourceResultRemoved;
			DatasourceResults.Replaced += datasourceResultsDatasourceResultReplaced;
			DatasourceResults.Clearing += datasourceResultsDatasourceResultsClearing;

			foreach (ParameterGroup group in ParameterGroups)
			{
				addParameterGroupEvents(group);
			}
			ParameterGroups.Adding += parameterGroups_Adding;
			ParameterGroups.Added += parameterGroups_Added;
			ParameterGroups.Removing += parameterGroups_Removing;
			ParameterGroups.Removed += parameterGroups_Removed;
			ParameterGroups.Replaced += parameterGroups_Replaced;
			ParameterGroups.Clearing += parameterGroups_Clearing;

            foreach (ResultGroup group in ResultGroups)
            {
                addResultGroupEvents(group);
            }
            ResultGroups.Adding += resultGroups_Adding;
            ResultGroups.Added += resultGroups_Added;
            ResultGroups.Removing += resultGroups_Removing;
            ResultGroups.Removed += resultGroups_Removed;
            ResultGroups.Replacing += resultGroups_Replacing;
            ResultGroups.Replaced += resultGroups_Replaced;
			ResultGroups.Clearing += resultGroups_Clearing;
		}

		/// <summary>
		/// Subscribes this step to a parameter's context mappings and its datasource mapping so
		/// later edits reach the step. Returns early when ContextMappings is null, so such a
		/// parameter gets no context-mapping or datasource-mapping handlers at all.
		/// removeDatasourceParameterEvents makes the same test, so adds and removes stay balanced.
		/// </summary>
		private void addDatasourceParameterEvents(IDatasourceParameter datasourceParameter)
		{
            // The base version of "ContextMappings" returns null in order
            // to maintain backwards compatibility ("Old Stat Parameters").
            if (datasourceParameter.ContextMappings == null)
            {
                return;
            }
            datasourceParameter.ContextMappings.Added += contextMappings_Added;
            datasourceParameter.ContextMappings.Removing += contextMappings_Removing;
            datasourceParameter.ContextMappings.Replacing += contextMappings_Replacing;
            datasourceParameter.ContextMappings.Clearing += contextMappings_Clearing;
			datasourceParameter.PromoteWhenInternalChanged += parameter_PromoteWhenInternalChanged;

            foreach (IContextMapping mapping in datasourceParameter.ContextMappings)
            {
                addContextMappingEvents(mapping);
            }

            addDatasourceMappingEvents(datasourceParameter.DatasourceMapping);
		}

		/// <summary>
		/// Must mirror addDatasourceParameterEvents handler for handler. Any handler left attached
		/// here keeps the step reachable from the parameter and still reacting to a parameter it no
		/// longer owns.
		/// </summary>
		private void removeDatasourceParameterEvents(IDatasourceParameter datasourceParameter)
		{
            // The base version of "ContextMappings" returns null in order
            // to maintain backwards compatibility ("Old Stat Parameters").
            if (datasourceParameter.ContextMappings == null)
            {
                return;
            }
            datasourceParameter.ContextMappings.Added -= contextMappings_Added;
            datasourceParameter.ContextMappings.Removing -= contextMappings_Removing;
            datasourceParameter.ContextMappings.Replacing -= contextMappings_Replacing;
            datasourceParameter.ContextMappings.Clearing -= contextMappings_Clearing;
			datasourceParameter.PromoteWhenInternalChanged -= parameter_PromoteWhenInternalChanged;

            foreach (IContextMapping mapping in datasourceParameter.ContextMappings)
            {
                removeContextMappingEvents(mapping);
            }

            removeDatasourceMappingEvents(datasourceParameter.DatasourceMapping);
		}

        private void addContextMappingEvents(IContextMapping contextMapping)
        {
            contextMapping.ModifiedChanged += contextMapping_ModifiedChanged;
        }

        private void removeContextMappingEvents(IContextMapping contextMapping)
        {
            contextMapping.ModifiedChanged -= contextMapping_ModifiedChanged;
        }

        /// <summary>
        /// Hooks both the before-change and after-change events of the mapping, plus each mapped
        /// context, so that worksheet or result swaps keep the step's sources in step.
        /// </summary>
        private void addDatasourceMappingEvents(IDatasourceMapping mapping)
		{
			mapping.DatasourceSetting += mappingDatasourceSetting;
			mapping.DatasourceSet += mappingDatasourceSet;
			mapping.DatasourceResultSet += mappingDatasourceResultSet;
			mapping.DatasourceResultSetting += mappingDatasourceResultSetting;
			mapping.MappedContexts.MappedContextAdded += mappedContextsMappedContextAdded;
			mapping.MappedContexts.MappedContextRemoved += mappedContextsMappedContextRemoved;

			foreach (IMappedContextInformation mappedContextInformation in mapping.MappedContexts.Values)
			{
				addMappedContextInformationEvents(mappedContextInformation);
			}
		}

		/// <summary>
		/// Mirror of addDatasourceMappingEvents. The two must list the same events, or handlers
		/// leak.
		/// </summary>
		private void removeDatasourceMappingEvents(IDatasourceMapping mapping)
		{
			mapping.DatasourceSet -= mappingDatasourceSet;
			mapping.DatasourceSetting -= mappingDatasourceSetting;
			mapping.DatasourceResultSet -= mappingDatasourceResultSet;
			mapping.DatasourceResultSetting -= mappingDatasourceResultSetting;
			mapping.MappedContexts.MappedContextAdded -= mappedContextsMappedContextAdded;
			mapping.MappedContexts.MappedContextRemoved -= mappedContextsMappedContextRemoved;

			foreach (IMappedContextInformation mappedContextInformation in mapping.MappedContexts.Values)
			{
				removeMappedContextInformationEvents(mappedContextInformation);
			}
		}

		private void addMappedContextInformationEvents(IMappedContextInformation information)
		{
			information.ColumnInformationAdded += informationColumnInformation_Added;
			information.ColumnInformationRemoved += informationColumnInformation_Removed;
			information.ColumnInformationRemoving += information_ColumnInformationRemoving;
			information.ColumnInformationCleared += informationColumnInformation_Cleared;

			foreach (IColumnInformation columnInformation in information.ColumnInformation)
			{
				// Column information is not included while Deserializing, but its ModifiedChanged
				// handler is still attached, so a loaded step keeps listening without rebuilding
				// its included columns.
				if (!Deserializing) includeColumnInformation(information, columnInformation);
				columnInformation.ModifiedChanged += columnInformation_ModifiedChanged;
			}
		}

		private void removeMappedContextInformationEvents(IMappedContextInformation information)
		{
			information.ColumnInformationAdded -= informationColumnInformation_Added;
			information.ColumnInformationRemoved -= informationColumnInformation_Removed;
			information.ColumnInformationRemoving -= information_ColumnInformationRemoving;
			information.ColumnInformationCleared -= informationColumnInformation_Cleared;

			foreach (IColumnInformation columnInformation in information.ColumnInformation)
			{
				columnInformation.ModifiedChanged -= columnInformation_ModifiedChanged;
			}
		}

		/// <summary>
		/// CarryoverContexts can be null, and then only the dependent-parameter, published-state
		/// and result-object events are hooked. removeDatasourceResultEvents applies the same null
		/// test.
		/// </summary>
		private void addDatasourceResultEvents(IDatasourceResult datasourceResult)
		{
		    if (datasourceResult.CarryoverContexts != null)
		    {
		        datasourceResult.CarryoverContexts.Added += carryoverContextsMappingContextAdded;
		        datasourceResult.CarryoverContexts.Removed += carryoverContextsMappingContextRemoved;
		        datasourceResult.CarryoverContexts.Replaced += carryoverContextsMappingContextReplaced;
		        datasourceResult.CarryoverContexts.Clearing += carryoverContextsMappingContextClearing;
		    }

			datasourceResult.DependentParametersChanged += dependentDatasourceParametersChanged;
			datasourceResult.PublishedStateChanged += datasourceResult_PublishedStateChanged;
			datasourceResult.ResultObjectChanged += datasourceResult_ResultObjectChanged;
		}

		private void removeDatasourceResultEvents(IDatasourceResult datasourceResult)
		{
		    if (datasourceResult.CarryoverContexts != null)
		    {
		        datasourceResult.CarryoverContexts.Added -= carryoverContextsMappingContextAdded;
		        datasourceResult.CarryoverContexts.Removed -= carryoverContextsMappingContextRemoved;
		        datasourceResult.CarryoverContexts.Replaced -= carryoverContextsMappingContextReplaced;
		        datasourceResult.CarryoverContexts.Clearing -= carryoverContextsMappingContextClearing;
		    }

			datasourceResult.DependentParametersChanged -= dependentDatasourceParametersChanged;
			datasourceResult.PublishedStateChanged -= datasourceResult_PublishedStateChanged;
			datasourceResult.ResultObjectChanged -= datasourceResult_ResultObjectChanged;
		}

		/// <summary>
		/// Hooks the group's own add, remove, replace and clear events, then each parameter already
		/// in it. Parameters added later are expected to be wired by those group handlers.
		/// </summary>
		private void addParameterGroupEvents(ParameterGroup parameterGroup)
		{
			parameterGroup.Added += parameterGroup_Added;
			parameterGroup.Removed += parameterGroup_Removed;
			parameterGroup.Removing += parameterGroup_Removing;
			parameterGroup.Replacing += parameterGroup_Replacing;
			parameterGroup.Replaced += parameterGroup_Replaced;
			parameterGroup.Clearing += parameterGroup_Clearing;

			foreach (IParameter parameter in parameterGroup)
			{
				addParameterEvents(parameter);
			}
		}

		private void removeParameterGroupEvents(ParameterGroup parameterGroup)
		{
			parameterGroup.Added -= parameterGroup_Added;
			parameterGroup.Removed -= parameterGroup_Removed;
			parameterGroup.Removing -= parameterGroup_Removing;
			parameterGroup.Replacing -= parameterGroup_Replacing;
			parameterGroup.Replaced -= parameterGroup_Replaced;
			parameterGroup.Clearing -= parameterGroup_Clearing;

			foreach (IParameter parameter in parameterGroup)
			{
				removeParameterEvents(parameter);
			}
		}

		private void datasourceParametersDatasourceParameterAdded(object sender,
			ItemEventArgs<IDatasourceParameter> e)
		{
			handleDatasourceParameterAdded(e.Item);
			OnDatasourceParameterAdded(e);
			// Adding, removing, replacing or clearing a datasource parameter always marks the step
			// out of date.
			Status = ObjectStatusType.OutOfDate;
		}

		private void datasourceParametersDatasourceParameterRemoving(object sender,
			ItemEventArgs<IDatasourceParameter> e)
		{
			// Runs before removal, while the parameter is still in the collection, and only when
			// the step is part of a workflow. The workflow link is dropped here so that the
			// Removed handler only has to undo events, carryover columns and sources.
			if (IsPartOfWorkflow) RemoveDatasourceParameterFromWorkflow(e.Item);
		}

		private void datasourceParametersDatasourceParameterRemoved(object sender,
			ItemEventArgs<IDatasourceParameter> e)
		{
			handleDatasourceParameterRemoved(e.Item);
			OnDatasourceParameterRemoved(e);
			Status = ObjectStatusType.OutOfDate;
		}

		private void datasourceParametersDatasourceParameterReplaced(object sender,
			ItemReplacedEventArgs<IDatasourceParameter> e)
		{
			// A replace is handled as a remove of the old item followed by an add of the new one.
			// OnDatasourceParameterAdded and OnDatasourceParameterRemoved are not called here, so
			// subclass hooks do not see replaces.
			if (IsPartOfWorkflow) RemoveDatasourceParameterFromWorkflow(e.OldItem);
			handleDatasourceParameterRemoved(e.OldItem);
			handleDatasourceParameterAdded(e.NewItem);
			Status = ObjectStatusType.OutOfDate;
		}

		private void datasourceParametersDatasourceParametersClearing(object sender, EventArgs e)
		{
			// Clearing fires before the items go, so the loop can still walk DatasourceParameters.
			// Unlike the Removing path, this calls RemoveDatasourceParameterFromWorkflow without
			// testing IsPartOfWorkflow.
			foreach (IDatasourceParameter executable in DatasourceParameters)
			{
				RemoveDatasourceParameterFromWorkflow(executable);
				handleDatasourceParameterRemoved(executable);
			}
			Status = ObjectStatusType.OutOfDate;
		}

		/// <summary>
		/// Order matters. The parameter is linked into the workflow and subscribed before carryover
		/// columns and sources are derived from its mapping. Linked parameters skip carryover
		/// column handling.
		/// </summary>
		private void handleDatasourceParameterAdded(IDatasourceParameter parameter)
		{
			AddDatasourceParameterToWorkflow(parameter);
            addDatasourceParameterEvents(parameter);
            if (!parameter.IsLinkedParameter)
            {
                handleCarryOverColumnAdditionForMapping(parameter.DatasourceMapping);
            }
            var worksheet = parameter.DatasourceMapping.MappedWorksheet;
			if(worksheet != null)
                AddSource(worksheet.GetObjectIdentifier());
		}

		private void handleDatasourceParameterRemoved(IDatasourceParameter parameter)
		{
			removeDatasourceParameterEvents(parameter);
            if (!parameter.IsLinkedParameter)
            {
                handleCarryOverColumnRemovalForMapping(parameter.DatasourceMapping);
            }
			// The worksheet is read with GetWorksheet here, while the add path reads
			// MappedWorksheet. A parameter with no worksheet removes no source.
			var worksheet = parameter.DatasourceMapping.GetWorksheet();
			if (worksheet != null)
				RemoveSource(worksheet.GetObjectIdentifier());
		}

		/// <summary>
		/// Raised before the mapping changes. Any source from a mapped datasource result's
		/// executable is dropped, and then the old worksheet source, so the Set handler can add the
		/// new source without leaving the old one behind.
		/// </summary>
		private void mappingDatasourceSetting(object sender, DatasourceChangedEventArgs e)
		{
			if (e.Mapping.MappedDatasourceResultId?.GetExecutable() != null)
			    RemoveSource(e.Mapping.MappedDatasourceResultId.GetExecutable().GetObjectIdentifier());

            if (e.OldId != null)
			{
				RemoveSource(e.OldId);
                // Carryover columns of the old source are removed only for non-linked parameters,
                // to match the addition in mappingDatasourceSet.
                if (!e.Mapping.DatasourceParameter.IsLinkedParameter)
                {
                    handleCarryOverColumnRemovalForMapping(e.Mapping);
                }
			}
		}

		private void mappingDatasourceSet(object sender, DatasourceChangedEventArgs e)
		{
			if (e.NewId != null)
            {
                AddSource(e.NewId);
                if (!e.Mapping.DatasourceParameter.IsLinkedParameter)
                {
                    handleCarryOverColumnAdditionForMapping(e.Mapping);
                }
			}

            // The parameter is re-added to the workflow only when the mapping now points at no
            // datasource result. That covers a worksheet being set or cleared.
            if (IsPartOfWorkflow && e.Mapping.MappedDatasourceResultId == null)
            {
                AddDatasourceParameterToWorkflow(e.Mapping.DatasourceParameter);
            }

            // It seems we should always be out of date when a mapping is removed
			Modified = true;
            // A null NewId means the worksheet was removed rather than replaced, so the subclass
            // gets the removal hook instead of the set hook.
            if (e.NewId != null)
    			OnMappedWorksheetSet(e);
            else
                OnMappedWorksheetRemoved(e);

			// Any change of worksheet, including clearing it, leaves the step out of date.
			Status = ObjectStatusType.OutOfDate;
		}

		/// <summary>
		/// Drops both the worksheet source and the old result executable's source, because one
		/// source can take the place of the other. Each GetExecutable call can return null, and
		/// then no source is removed for it.
		/// </summary>
		private void mappingDatasourceResultSetting(object sender, DatasourceResultChangedEventArgs e)
		{
            // This event is not raised when using the API to set a new source.  So both mappings need to be here.
			if (e.Mapping.MappedWorksheet != null)
                RemoveSource(e.Mapping.MappedWorksheet.GetObjectIdentifier());

			if (e.OldId != null)
            {
                if (e.OldId.GetExecutable() != null)
                    RemoveSource(e.OldId.GetExecutable().GetObjectIdentifier());

                if (!e.Mapping.DatasourceParameter.IsLinkedParameter)
                {
                    handleCarryOverColumnRemovalForMapping(e.Mapping);
                }
            }
		}
        #endregion
		#endregion
    }
}
