/*
 * Gives executables their base-object behaviour: creating fresh instances from templates or from
 * themselves, copying, status and template bookkeeping, parent and workflow membership, disposal,
 * modified-state tracking, and serialization hooks. CreateNewInstance copies either this object or
 * a template built from it, then renames the copy, detaches its results and places it under the
 * new parent. The Parent setter is the central path for membership. It sends workflow and
 * project-root assignments through the workflow's own add or move calls, and moves parameters,
 * results and task items between the old and new workflow. Deserialization is split across
 * PerformBeforeOnDeserialization and PerformDeserializationComplete, which share
 * DelayAddingEventsOnDeserialization to decide which of the two attaches events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Threading;

using Galrilin.Phoenix.Core.Charting;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.ExceptionManagement;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Interfaces;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Plotting.Mapping;
using Galrilin.Phoenix.Core.Rendering;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Settings;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Traceability;
using Galrilin.Phoenix.Core.Traceability.Reporting;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;
using Galrilin.Phoenix.Core.Worksheet.Collection;
using Galrilin.Phoenix.Core.Worksheet.Mapping;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
    /// <summary>
    /// provides some base functionality to executable objects
    /// </summary>
    public abstract partial class ExecutableBase : ObjectBase, IExecutable
    {
        #region IExecutable Members
        /// <summary>
        /// Creates a new instance of a given executable as a platform object; that
        /// is, a subtype of ExecutableBase.
        /// </summary>
        public IExecutable CreateNewInstance(IObject newParent)
        {
            // The object browser copy cache stays locked for the whole construction, and the
            // finally block below releases it even if copying or parenting throws.
            ServiceManager.ObjectBrowserService.LockObjectBrowserCopyCache();

            IExecutable newInstance;
            try
            {
                IExecutable tmpExecutable;
                // A non-template first gets a template built from it and that template is copied;
                // a template is copied directly.
                if (!isTemplate)
                {
                    tmpExecutable = CreateTemplate();
                }
                else
                {
                    tmpExecutable = this;
                }

                // Copy has already set SourceExecutableId, but both branches below overwrite it so
                // the new instance always points back at this object, not at the intermediate
                // template.
                newInstance = (IExecutable)tmpExecutable.Copy();

                // Only instances made from a real template record a TemplateId; a non-template
                // source leaves it as Guid.Empty.
                if (!isTemplate)
                {
                    newInstance.TemplateId = Guid.Empty;
                    newInstance.SourceExecutableId = GetObjectIdentifier();
                }
                else
                {
                    newInstance.TemplateId = Id;
                    newInstance.SourceExecutableId = GetObjectIdentifier();
                }

                var displayCaption = DisplayCaption;
                // If this object's caption contains the template prefix, the first occurrence is
                // cut out and the rest trimmed. For example, the prefix followed by " Filter"
                // becomes "Filter".
                var index = displayCaption.IndexOf((string)_templatePrefix);
                if (index != -1)
                {
                    displayCaption = displayCaption.Remove(index, _templatePrefix.ToString().Length).Trim();
                }

                ObjectUtils.SetObjectDisplayCaptionAndName(newInstance, displayCaption, newParent);

                newInstance.IsTemplate = false;

                // Non-linked results on the copy start with no recorded dependent parameters.
                // Linked results keep theirs. Any exception from clearing a datasource result's
                // list is ignored, and the loop continues with the next result.
                foreach (var source in newInstance.DatasourceResults)
                {
                    if (!source.IsLinkedResult)
                    {
                        try
                        {
                            source.DependentParameters.Clear();
                        }
                        catch
                        {
                        }
                    }
                }

                // Result groups get the same treatment, but here an exception from Clear is not
                // caught and leaves CreateNewInstance, after the cache is unlocked.
                foreach (ResultGroup grp in newInstance.ResultGroups)
                {
                    foreach (IResult res in grp)
                    {
                        if (!res.IsLinkedResult)
                        {
                            res.DependentParameters.Clear();
                        }
                    }
                }

				// Executable methods attempt to retrieve information from the 
				// datasource parameters' referenced worksheets (or projects).  
				// Those can only be accurately looked up in the 
				// ObjectBrowserService if the datasource parameters have 
				// unique owner/execuable IDs.
				if (newParent != null)
				{
                    // Naming is applied again with the instance's current caption before it is
                    // attached to the parent below.
                    ObjectUtils.SetObjectDisplayCaptionAndName(newInstance, newInstance.DisplayCaption, newParent);

					// A workflow parent receives the instance through AddExecutable; any other
					// parent is assigned through the Parent setter, which may itself redirect to a
					// workflow.
					var workflow = newParent as IWorkflow;
					if (workflow != null)
					{
						workflow.AddExecutable(newInstance);
			}
					else
			{
						newInstance.Parent = newParent;
					}
				}
			}
            finally
            {
                ServiceManager.ObjectBrowserService.UnlockObjectBrowserCopyCache();
            }

			return newInstance;
		}

		/// <summary>
		/// A template copy keeps the template's stored source id; a copy of a non-template records
		/// this object as its source.
		/// </summary>
		public override IObject Copy()
		{
			var newObject = base.Copy();
			((IExecutable)newObject).SourceExecutableId = isTemplate ? sourceExecutableId : GetObjectIdentifier();

			return newObject;
		}

		public override IObject Copy(bool isPartOfTemplate)
		{
			return base.Copy(isPartOfTemplate);
		}

		/// <summary>
		/// Templates report false, so only non-template executables take version updates.
		/// </summary>
		public override bool UpdateVersion()
		{
			return !IsTemplate;
		}

		/// <summary>
		/// The setter applies its guards in order: deserialization, no change, suspended events,
		/// then an OutOfDate request. Only a value that passes all of them is stored and
		/// propagated.
		/// </summary>
		public override ObjectStatusType Status
		{
			get { return base.Status; }
			set
			{
                // While deserializing, only Ready gets through unless
                // ForceStatusUpdateDuringDeserialization is set. For example, OutOfDate read
                // during load is dropped.
                if (Deserializing && value != ObjectStatusType.Ready && !ForceStatusUpdateDuringDeserialization)
                {
                    return;
                }

                if (value == base.Status)
                {
                    return;
                }

				if (SuspendStatusEvents)
				{
					return;
				}

				// Marking a plain executable OutOfDate before it has ever executed is ignored;
				// workflows accept it regardless.
				if (value == ObjectStatusType.OutOfDate)
				{
					if (!(this is IWorkflow) && !HasExecuted)
					{
						return;
					}
				}

				base.Status = value;

				// OutOfDate spreads to derived output and to dependent executables, but only after
				// the new status is stored.
				if (value == ObjectStatusType.OutOfDate)
				{
					UpdateStatusOfDerivedOutput();
					UpdateStatusOfDependentExecutables(this, true);
				}

				// The parent workflow is given the same status value, so a change climbs to each
				// enclosing workflow whose status setter passes it on.
				if (IsPartOfWorkflow)
				{
					Workflow.Status = value;
				}
			}
		}

		/// <summary>
		/// Assigning a different id marks the object modified; assigning the same id changes
		/// nothing.
		/// </summary>
		public Guid TemplateId
		{
			get { return templateId; }
			set
			{
				if (value != templateId)
				{
					templateId = value;
					this.Modified = true;
				}
			}
		}

		public ObjectIdentifier SourceExecutableId
		{
			get { return sourceExecutableId; }
			set
			{
				if (!Equals(sourceExecutableId, value))
				{
					sourceExecutableId = value;
					this.Modified = true;
				}
			}
		}
		/// <summary>
		/// Continues the execution of a step if there is reclaimed for the step
		/// </summary>
		public void ContinueExecution()
		{
			// This switch to Executing is what ends the polling loop in
			// ReclaimJobExecutionPriority.
			if (executableState == ExecutionState.ReclaimingExecution)
			{
				ExecutionState = ExecutionState.Executing;
			}
			// The call is forwarded to the parent workflow whether or not this executable was
			// reclaiming.
			if (IsPartOfWorkflow)
			{
				Workflow.ContinueExecution();
			}
		}

		/// <summary>
		/// SetupExecutableAsTemplate runs only when the flag actually flips, then the object is
		/// marked modified.
		/// </summary>
		public bool IsTemplate
		{
			get { return isTemplate; }
			set
			{
				if (value != isTemplate)
				{
					isTemplate = value;
					SetupExecutableAsTemplate();
					Modified = true;
				}
			}
		}

		/// <summary>
		/// Always reads false; assignments are accepted and discarded.
		/// </summary>
		public bool LinkedToTemplate
		{
			get { return false; }
			set { }
		}

		#endregion

		#region Events
		/// <summary>
		/// The events use explicit accessors over private delegate fields so that DetachEvents can
		/// drop all subscribers by nulling those fields.
		/// </summary>
		public event EventHandler ExecuteBeginning
		{
			add { _executeBeginning += value; }
			remove { _executeBeginning -= value; }
		}

		public event EventHandler ValidationComplete
		{
			add { _validationComplete += value; }
			remove { _validationComplete -= value; }
		}

		public event ExecuteCompleteHandler ExecuteComplete
		{
			add { _executeComplete += value; }
			remove { _executeComplete -= value; }
		}

		public event ExecuteCompleteHandler PartialExecutionComplete
		{
			add { _partialExecutionComplete += value; }
			remove { _partialExecutionComplete -= value; }
		}

		public event EventHandler AddedToWorkflow
		{
			add { _addedToWorkflow += value; }
			remove { _addedToWorkflow -= value; }
		}

		public event EventHandler<ParameterEventArgs> SelectedParameterChanged
		{
			add { _selectedParameterChanged += value; }
			remove { _selectedParameterChanged -= value; }
		}

		public event EventHandler<ResultEventArgs> SelectedResultChanged
		{
			add { _selectedResultChanged += value; }
			remove { _selectedResultChanged -= value; }
		}

		public event ObjectEventHandler RemovedFromWorkflow
		{
			add { _removedFromWorkflow += value; }
			remove { _removedFromWorkflow -= value; }
		}

		public event EventHandler ResultsChanged
		{
			add { _resultsChanged += value; }
			remove { _resultsChanged -= value; }
		}

		public event EventHandler ResultListChanged
		{
			add { _resultListChanged += value; }
			remove { _resultListChanged -= value; }
		}

		/// <summary>
		/// The null-conditional call makes this a no-op when nobody is subscribed.
		/// </summary>
		protected void FireResultListChanged()
		{
			_resultListChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Clears the PlotResults in this Executable.  This is something that should often happen prior
		/// to executing a workflow that includes plots ..
		/// </summary>
		public void ClearPlotResults()
		{
			// The event fires once if at least one PlotResult exists, even if all of them were
			// already null, and never fires when there are none.
			var fireEvents = false;
			foreach (var grp in ResultGroups)
			{
				foreach (var result in grp.OfType<PlotResult>())
				{
					result.ResultObject = null;
					fireEvents = true;
				}
			}
			if (fireEvents)
			{
				FireResultListChanged();
			}
		}

		public InternalDatasourceFolderObject InternalDatasourceFolder
		{
			get { return GetInternalDatasourceFolder(); }
		}

		public string ResultFilter
		{
			get { return _resultFilter; }
			set
			{
				// Strings are compared by value, so assigning an equal string raises no
				// ResultFilterChanged.
				if (_resultFilter != value)
				{
					_resultFilter = value;
					_resultFilterChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler ResultFilterChanged
		{
			add { _resultFilterChanged += value; }
			remove { _resultFilterChanged -= value; }
		}

        /// <summary>
        /// Determines whether predefined mappings will be attempted on a particular executable.
        /// </summary>
        public bool DeterminePredefinedMappingsEnabled
        {
            get { return determinePredefinedMappingsEnabled; }
            set { determinePredefinedMappingsEnabled = value; }
        }

        /// <summary>
        /// Subscribers to ExternalValidation are not written out with the object; after
        /// deserialization the handler starts empty until someone subscribes again.
        /// </summary>
        [NonSerialized]
		private ExternalValidateExecutableEventHandler _externalValidation;

		/// <summary>
		/// Subscribe to this event if you have need for extra validation that depends on external resources, such as the project.
		/// </summary>
		public event ExternalValidateExecutableEventHandler ExternalValidation
		{
			add { _externalValidation += value; }
			remove { _externalValidation -= value; }
		}

		#endregion

        /// <summary>
        /// The explicit interface member hands out the live TaskItems collection, not a snapshot.
        /// </summary>
        TaskItemCollection ITaskListProvider.GetTaskItems()
        {
            return TaskItems;
        }

        #region Object Base Overrides

        /// <summary>
        /// Collections are created only for fresh objects. A deserializing object gets these fields
        /// from its serialized data, so creating them here would be overwritten or duplicate work.
        /// </summary>
        protected override void InitializeObject()
		{
			base.InitializeObject();
			if (!Deserializing)
			{
				datasourceParameters = CreateDatasourceParameterCollection();
				datasourceResults = new DatasourceResultCollection();
				parameterGroups = new GenericCollection<ParameterGroup>();
				resultGroups = new GenericCollection<ResultGroup>();
				prerequisiteStepIds = new GenericCollection<ObjectIdentifier>();
				subsequentStepIds = new GenericCollection<ObjectIdentifier>();
				taskItems = new TaskItemCollection();
                customTaskItems = new List<TaskItem>();
                // Task items are tied to this executable's Id; PerformDeserializationComplete
                // repeats this if a loaded collection has an empty owner.
                taskItems.OwnerId = Id;
				CreateTextOutputResultGroup();
				CreateSettingsResult();
				CreateWarningsErrorsResult();
			}
		}

        /// <summary>
        /// If you override this method, *always* remember to call the base version so events and other depenent objects are cleaned up
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
		{
			// Each collection is handled the same way: detach handlers, dispose each member,
			// suspend collection events so Clear raises none, clear, then dispose the collection.
			// With disposing false only the base class runs.
			if (disposing)
			{
				if (datasourceParameters != null)
				{
					foreach (var parameter in datasourceParameters)
					{
						// Parameter Events
						removeDatasourceParameterEvents(parameter);
						parameter.Dispose();
					}
					// Events are suspended only after members are disposed and before Clear, so
					// clearing the collection does not notify listeners about the removals.
					datasourceParameters.SuspendEvents();
					datasourceParameters.Clear();
					datasourceParameters.Dispose();
				}

				if (parameterGroups != null)
				{
					foreach (var parameterGroup in parameterGroups)
					{
						removeParameterGroupEvents(parameterGroup);
						foreach (var parameter in parameterGroup)
						{
							removeParameterEvents(parameter);
                            parameter.Dispose();
						}
						parameterGroup.SuspendEvents();
                        parameterGroup.Clear();
                        parameterGroup.Dispose();
                    }
					parameterGroups.SuspendEvents();
                    parameterGroups.Clear();
                    parameterGroups.Dispose();
                }
				if (datasourceResults != null)
				{
					foreach (var result in datasourceResults)
					{
						removeDatasourceResultEvents(result);
						result.Dispose();
					}
					datasourceResults.SuspendEvents();
					datasourceResults.Clear();
					datasourceResults.Dispose();
				}

				if (resultGroups != null)
				{
					// Results Events
					foreach (var resultGroup in resultGroups)
					{
						removeResultGroupEvents(resultGroup);
						foreach (var result in resultGroup)
						{
							removeResultEvents(result);
							result.Dispose();
						}
                        resultGroup.Dispose();
                    }
					resultGroups.SuspendEvents();
                    resultGroups.Clear();
                    resultGroups.Dispose();
                }

				// Task items are disposed individually, but the collection itself is only cleared,
				// not disposed.
				if (taskItems != null)
				{
					// Task Items
					foreach (ITaskItem item in taskItems)
					{
						item.Dispose();
					}
					RemoveTaskItemEvents();
					taskItems.Clear();
				}

                if (customTaskItems != null)
                {
                    foreach (var item in customTaskItems)
                    {
						((IDisposable)item).Dispose();
                    }
                    customTaskItems.Clear();
                }

                // Cached execution and validation outcomes are dropped so they no longer reference
                // results disposed above.
                lastExecutionResult = null;
				lastValidationResults?.Clear();

				if (mappingEventListener != null)
				{
					mappingEventListener.Dispose();
					mappingEventListener = null;
				}

				if (diagramInformation != null)
				{
					diagramInformation.ModifiedChanged -= DiagramInformationModifiedChanged;
					diagramInformation.Dispose();
					diagramInformation = null;
				}

				if (prerequisiteStepIds != null)
				{
					prerequisiteStepIds.ModifiedChanged -= CollectionModifiedChanged;
					prerequisiteStepIds.Added -= PrerequisiteStepIds_Added;
					prerequisiteStepIds.Removed -= PrerequisiteStepIds_Removed;
					prerequisiteStepIds.Replaced -= PrerequisiteStepIds_Replaced;
					prerequisiteStepIds.Cleared -= PrerequisiteStepIds_Cleared;
					prerequisiteStepIds.Clear();
				}

				if (subsequentStepIds != null)
				{
					subsequentStepIds.ModifiedChanged -= CollectionModifiedChanged;
					subsequentStepIds.Added -= SubsequentStepIds_Added;
					subsequentStepIds.Removed -= SubsequentStepIds_Removed;
					subsequentStepIds.Replaced -= SubsequentStepIds_Replaced;
					subsequentStepIds.Cleared -= SubsequentStepIds_Cleared;
					subsequentStepIds.Clear();
				}

				if (resultShortcutRules != null)
				{
					resultShortcutRules.RulesChanged -= ResultShortcutRules_RulesChanged;
					resultShortcutRules.Dispose();
					resultShortcutRules = null;
				}

				_selectedParameter = null;

				settingsResult = null;
				warningsErrorsResult = null;
				textOutputResultGroup = null;
			}
			// The base class runs last, after every child collection has been released.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Remove all events pointing at this object
		/// </summary>
		protected override void DetachEvents()
		{
			// Nulling the backing delegate fields drops every subscriber of these events at once.
			base.DetachEvents();
			_executeComplete = null;
			_partialExecutionComplete = null;
			_asynchronousPreviewPrepared = null;
			_executeBeginning = null;
			_resultsChanged = null;
			_resultListChanged = null;
			_addedToWorkflow = null;
			_removedFromWorkflow = null;
			_validationComplete = null;
			_selectedParameterChanged = null;
			_asynchronousExecutionComplete = null;
			_externalValidation = null;
		}

		/// <summary>
		/// The getter only consults the base flag and the two datasource collections. Setting false
		/// walks every parameter, mapping, context, column and result so that all nested flags are
		/// reset too.
		/// </summary>
		public override bool Modified
		{
			get
			{
				return
					base.Modified ||
					datasourceParameters.Modified ||
					datasourceResults.Modified;
			}
			set
			{
				// Clearing propagates down to column information inside each mapped context, so a
				// later read of any nested flag sees false.
				if (!value)
				{
					datasourceParameters.Modified = false;
					datasourceResults.Modified = false;
					if (diagramInformation != null)
					{
						diagramInformation.Modified = false;
					}

					foreach (var dp in datasourceParameters)
					{
						dp.Modified = false;
						dp.DatasourceMapping.Modified = false;
						if (dp.ContextMappings != null)
						{
							foreach (var cm in dp.ContextMappings)
							{
								cm.Modified = false;
							}
						}
						if (dp.DatasourceMapping?.MappedContexts != null)
						{
							foreach (var ctx in dp.DatasourceMapping.MappedContexts.Values)
							{
								ctx.Modified = false;
								foreach (var col in ctx.ColumnInformation)
								{
									col.Modified = false;
								}
							}
						}
					}
					foreach (var pg in parameterGroups)
					{
						foreach (var parameter in pg)
						{
							parameter.Modified = false;
						}
					}
					foreach (var dr in datasourceResults)
					{
						dr.Modified = false;
					}

					foreach (var rg in resultGroups)
					{
						foreach (var result in rg)
						{
							result.Modified = false;
						}
					}
				}
				else
				{
					// Marking the object modified discards ObjectSettingsName.
					ObjectSettingsName = null;
				}
				// The base flag is written only when it differs from the requested value.
				if (base.Modified != value)
				{
					base.Modified = value;
				}
			}
		}

		public bool IsPartOfWorkflow
		{
			// Only the direct parent counts; an executable under a non-workflow object inside a
			// workflow reports false.
			get { return Parent is IWorkflow; }
		}

		public MappingEventListener MappingEventListener
		{
			get { return mappingEventListener; }
		}

		/// <summary>
		/// Outside repository loading, assigning a workflow that does not yet list this Id, or
		/// assigning the project root, is redirected to the workflow's own add or move calls, and
		/// the setter returns without assigning base.Parent here.
		/// </summary>
		public override IObject Parent
		{
			get { return base.Parent; }
			set
			{
				// If running from template, we do not want to attempt to mess with adding executables to workflows, because that already happened ...
				if (!IsLoadingFromRepository)
				{
					// Need to handle setting the Parent workflow..
					var workflow = value as IWorkflow;
					// The workflow's StepIds are copied into a list and checked for this Id; if
					// the Id is already listed, the assignment continues to the plain path below.
					if (workflow != null)
					{
						var childIds = new List<Guid>(workflow.StepIds);
						if (!childIds.Contains(Id))
						{
							if (Workflow != null)
							{
								// This is a cross workflow move ...
								Workflow.MoveExecutable(this, workflow);
							}
							else
							{
								workflow.AddExecutable(this, false);
							}
							// The redirected call is responsible for membership, so the rest of
							// the setter is skipped for this assignment.
							return;
						}
					}
					else if (value is ProjectRootObject)
					{
						// A project root parent is swapped for its starting workflow unless this
						// object is that starting workflow.
						if (((ProjectRootObject)value).StartingWorkflowId != Id)
						{
							((ProjectRootObject)value).GetStartingWorkflow().AddExecutable(this, false);
							return;
						}
					}
				}
                                                        
				// Reassigning the same parent does nothing, so parameters and results are not
				// removed and re-added.
				if (!Equals(base.Parent, value))
				{
					var oldParent = base.Parent;
					var newParentIsWorkflow = value is IWorkflow;
					// Leaving a workflow removes every datasource parameter, group parameter,
					// result and datasource result from it, plus workflow task items, before
					// RemovedFromWorkflow fires with the old workflow.
					if (oldParent is IWorkflow && !IsLoadingFromRepository)
					{
						foreach (var parameter in datasourceParameters)
						{
							RemoveDatasourceParameterFromWorkflow(parameter);
						}
						foreach (ParameterGroup parameterGroup in ParameterGroups)
						{
							foreach (var parameter in parameterGroup)
							{
								RemoveParameterFromWorkflow(parameter);
							}
						}
						foreach (ResultGroup resultGroup in ResultGroups)
						{
							foreach (var result in resultGroup)
							{
								RemoveResultFromWorkflow(result, true);
							}
						}
                        foreach (var result in datasourceResults)
                        {
                            RemoveDatasourceResultFromWorkflow(result, true);
                        }

						removeWorkflowTaskItems();
						// signal to parents that we have been removed from a workflow...
						FireRemovedFromWorkflow((IWorkflow)oldParent);
					}

					// The parent changes between the removal and the addition, so removals address
					// the old workflow and additions the new one.
					base.Parent = value;

					// Joining a workflow adds all parameters and group results, but datasource
					// results only when IsVisibleInParentWorkflow is set.
					if (newParentIsWorkflow && !IsLoadingFromRepository)
					{
						foreach (var parameter in datasourceParameters)
						{
							AddDatasourceParameterToWorkflow(parameter);
						}
						foreach (var parameterGroup in ParameterGroups)
						{
							foreach (var parameter in parameterGroup)
							{
								AddParameterToWorkflow(parameter);
							}
						}
						foreach (var resultGroup in ResultGroups)
						{
							foreach (var result in resultGroup)
							{
								AddResultToWorkflow(result);
							}
						}
                        foreach (var result in datasourceResults)
                        {
                            if (result.IsVisibleInParentWorkflow)
                            {
                                AddDatasourceResultToWorkflow(result);
                            }
                        }

						addWorkflowTaskItems();
						FireAddedToWorkflow();
					}
				}
			}
		}

		public IWorkflow Workflow
		{
			get
			{
				IWorkflow workflow = null;
				if (IsPartOfWorkflow)
				{
					workflow = Parent as IWorkflow;
				}
				return workflow;
			}
		}

		/// <summary>
		/// The walk goes up while the parent is a workflow. For example, an executable in W2, which
		/// sits in W1 under the project root, gets W1.
		/// </summary>
		public IWorkflow RootWorkflow
		{
			get
			{
				IWorkflow rootWorkflow = null;
				if (IsPartOfWorkflow)
				{
					var workflow = (IWorkflow)Parent;
					while (workflow.Parent is IWorkflow)
					{
						workflow = (IWorkflow)workflow.Parent;
					}
					rootWorkflow = workflow;
				}
				return rootWorkflow;
			}
		}

		/// <summary>
		/// Pending changes are flushed into the collections first so the base class serializes
		/// complete contents.
		/// </summary>
		protected override void PrepareForSerialization()
		{
			// Make sure everything is added to the collections, in case we're about to serialize
			flushPendingChanges();
			base.PrepareForSerialization();
		}

		/// <summary>
		/// This is the early half of event attachment; when DelayAddingEventsOnDeserialization is
		/// set, PerformDeserializationComplete attaches events and the mapping listener instead.
		/// </summary>
		protected sealed override void PerformBeforeOnDeserialization()
		{
			if (!DelayAddingEventsOnDeserialization)
			{
				// This is a bizaare chicken and egg problem.  We would prefer to attach.
				// handlers (events) after deserialization, but we need to attach them
				// first because the serialization events reconnect a bunch of objects that
				// we don't seem to be able to enumerate easily, and for those to work we
				// need to have the listeners attached already.
				AddEvents();
				mappingEventListener.SetExecutable(this);
			}
		}

		/// <summary>
		/// A copy headed for a template loses its execution history and, unless results are
		/// included, its empty results folder, and drops input objects that should not travel with
		/// the template.
		/// </summary>
		protected override void PerformCopyToTemplateComplete(IObject sourceObject)
		{
			base.PerformCopyToTemplateComplete(sourceObject);

			ResetExecutionStateAfterCopy();
			if (Workflow != null)
			{
				(Workflow.WorkflowDiagramInformation.GetDiagramObjectForTag(GetObjectIdentifier()) as ExecutableDiagramObject)?.GetExecutable();
			}

			// clean up referenced projects/Worksheets if they are not supposed to be included with the template ...
			foreach (var parameter in DatasourceParameters)
			{
				// Only non-linked, non-internal datasource parameters whose mapped worksheet is
				// not marked IncludeWithTemplate lose their input.
				if (!parameter.IsLinkedParameter && !parameter.IsMappedToInternalSource && parameter.DatasourceMapping.MappedWorksheet != null && !parameter.DatasourceMapping.MappedWorksheet.IncludeWithTemplate)
				{
					try
					{
						parameter.InputObject = null;
					}
					catch
					{
						// do nothing - this may not work if the parameter is read only
					}
				}
			}
			foreach (var pg in ParameterGroups)
			{
				foreach (var param in pg)
				{
					// Group parameters mapped to a result are left alone; others keep their input
					// only if it is ITemplateIncludable with IncludeWithTemplate set. For example,
					// a plain value input is cleared.
					if (!param.IsLinkedParameter && !param.IsMappedToInternalSource && param.MappedResultId == null)
					{
						if (!(param.InputObject is ITemplateIncludable) || !((ITemplateIncludable)param.InputObject).IncludeWithTemplate)
						{
							try
							{
								param.InputObject = null;
							}
							catch
							{
								// do nothing - this may not work if the parameter is read only
							}
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Puts the copy back to Ready with no execution or validation results and a
		/// DateTime.MinValue execution time.
		/// </summary>
		private void ResetExecutionStateAfterCopy()
		{
            ExecutionState = ExecutionState.Ready;
            lastExecutionResult = null;
			lastValidationResults = null;
			lastExecutionDateTime = DateTime.MinValue;
			DeleteResultsFolder();
		}

		/// <summary>
		/// When IncludeResultsInCopy is false, the first empty child matching the stored result
		/// folder id or type is detached and both folder references are reset. Non-empty matches
		/// are skipped.
		/// </summary>
		private void DeleteResultsFolder()
		{
			if (!IncludeResultsInCopy)
			{
				for (int index = 0; index < Children.Count; index++)
				{
					if (Children[index].Id == resultFolderId || Children[index] is ResultFolderObject)
					{
						if (Children[index].Children.Count == 0)
						{
							Children[index].OwnerId = Guid.Empty;
							Children.RemoveAt(index);
							_resultFolder = null;
							resultFolderId = Guid.Empty;
							// The loop stops right after RemoveAt, so the index shift caused by
							// the removal never affects later iterations.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// A failed validation is recorded as an ExecutionResult carrying the validation results
		/// and a UTC timestamp, so it reads like a completed run.
		/// </summary>
		protected void FailValidation(List<ValidationResult> validationResults)
		{
			var executionResult = new ExecutionResult(this)
			{
				ValidationResults = validationResults
			};
			lastExecutionResult = executionResult;
			lastExecutionDateTime = DateTime.UtcNow;
			Modified = true;
			// The executable's own first diagram object and its workflow diagram object are both
			// invalidated so they redraw with the failure.
			if (diagramInformation != null && diagramInformation.DiagramObjects.Count > 0)
			{
				diagramInformation.DiagramObjects[0].Invalidate();
			}
			InvalidateWorkflowDiagramObject();
			// The object is marked modified and then saved, so the failure outcome is persisted.
			Save();
		}

		protected override void PerformDeserializationComplete()
		{
			base.PerformDeserializationComplete();

            // OwnerId is reset to Guid.Empty after the base completion step.
            OwnerId = Guid.Empty;

			CreateSettingsResult();
			// A task item collection loaded with an empty owner is claimed for this Id, and the
			// object is marked modified because of that repair.
			if (taskItems != null && taskItems.OwnerId == Guid.Empty)
			{
				taskItems.OwnerId = Id;
				Modified = true;
			}

			var diagramObject = GetWorkflowDiagramObject() as ExecutableDiagramObject;
            if (diagramObject != null)
            {
				CheckDiagramObjectColors(diagramObject);
				diagramObject.GetExecutable();
            }

			// This pairs with PerformBeforeOnDeserialization: exactly one of the two attaches
			// events, depending on DelayAddingEventsOnDeserialization.
			if (DelayAddingEventsOnDeserialization)
			{
				AddEvents();
				mappingEventListener?.SetExecutable(this);
			}

			// Make sure the "InternalSources" folder exists ..
			GetInternalDatasourceFolder();
			// If the lookup leaves _internalDatasourceFolder null, the folder is created so later
			// code can rely on it existing.
			if (_internalDatasourceFolder == null)
			{
				CreateInternalDatasourceFolder();
			}

			// Component ids are reconnected to this executable before mapping events attach and
			// before stale dependents are pruned at the end.
			SetOwnerReferences();
			AttachDatasourceMappingEvents();

			if (diagramInformation != null && diagramInformation.DiagramObjects.Count > 0)
			{
				var execDiag = diagramInformation.DiagramObjects[0] as ExecutableDiagramObject;
				if (execDiag != null)
				{
					CheckDiagramObjectColors(execDiag);
					execDiag.GetExecutable();
				}
			}

			// Removing all broken result links that can occur when incorrect changes were made in an executable.
			ClearStaleDependents();
        }

		/// <summary>
		/// The legacy value is read only while executableState is still Ready. A NotSet legacy
		/// value ends the search and leaves Ready in place.
		/// </summary>
		private void DeserializeLegacyExecutableStatus(SerializationInfo info)
		{
			if (executableState != ExecutionState.Ready)
			{
				// executableStatus is an old enum.  It can be got from somewhere else if executableState has not been set.
				return;
			}

			var enumerator = info.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (enumerator.Name.Equals("ExecutableBase+executableStatus"))
				{
					var legacyStatus = (ExecutableStatusType)enumerator.Value;
					if (legacyStatus == ExecutableStatusType.NotSet)
					{
						break;
					}

					executableState = legacyStatus.ConvertToExecutionState();

					return;
				}
			}
		}

		/// <summary>
		/// Clear Stale Dependents of a Result when it is no longer linked to a parameter.
		/// </summary>
		private void ClearStaleDependents()
		{
			// Workflow results lacking a child or executable result are skipped. Lists are walked
			// backwards so RemoveAt does not shift entries that have not been checked yet.
			foreach (var datasourceResult in DatasourceResults)
			{
				if (datasourceResult is IWorkflowResult && (((IWorkflowResult)datasourceResult).ChildResult == null || ((IWorkflowResult)datasourceResult).ExecutableResult == null))
				{
					continue;
				}

				for (var i = datasourceResult.DependentParameters.Count - 1; i >= 0; i--)
				{
					var parameter = datasourceResult.DependentParameters[i].GetParameter();
					// A datasource result drops a dependent whose parameter no longer resolves,
					// has no mapped result, or maps to a different result. For example, a
					// parameter mapped to X listed on result Y is removed.
					if (parameter?.MappedResultId == null || !datasourceResult.ResultId.Equals(parameter.MappedResultId))
					{
						datasourceResult.DependentParameters.RemoveAt(i);
					}
				}
			}

			foreach (var resultGroup in ResultGroups)
			{
				foreach (var result in resultGroup)
				{
					if (result is IWorkflowResult && (((IWorkflowResult)result).ChildResult == null || ((IWorkflowResult)result).ExecutableResult == null))
					{
						continue;
					}

					for (var i = result.DependentParameters.Count - 1; i >= 0; i--)
					{
						var parameter = result.DependentParameters[i].GetParameter();
						// Group results are pruned less strictly: a dependent is removed only when
						// its parameter can no longer be resolved.
						if (parameter == null)
						{
							result.DependentParameters.RemoveAt(i);
						}
					}
				}
			}
		}

		/// <summary>
		/// Ids that are not ExecutableComponentIdBase become null through the as cast and are
		/// ignored by SetComponentExecutableAndOwner.
		/// </summary>
		private void SetOwnerReferences()
		{
            foreach (var param in datasourceParameters)
			{
				SetComponentExecutableAndOwner(param.ParameterId as ExecutableComponentIdBase);
			}
			foreach (var paramGroup in ParameterGroups)
			{
				foreach (var param in paramGroup)
				{
					SetComponentExecutableAndOwner(param.ParameterId as ExecutableComponentIdBase);
				}
			}
			foreach (var result in DatasourceResults)
			{
				SetComponentExecutableAndOwner(result.ResultId as ExecutableComponentIdBase);
			}
			foreach (var resultGroup in ResultGroups)
			{
				foreach (var result in resultGroup)
				{
					SetComponentExecutableAndOwner(result.ResultId as ExecutableComponentIdBase);
				}
			}
		}

		private void AttachDatasourceMappingEvents()
		{
			foreach (var parameter in DatasourceParameters)
			{
                parameter.DatasourceMapping.AddEvents();
			}
		}

		private void SetComponentExecutableAndOwner(ExecutableComponentIdBase component)
		{
			if(component == null)
			{
				return;
			}

			// The executable is set only for components belonging to this executable that have not
			// resolved one yet.
			if (component.ExecutableId == Id && component.GetExecutable() == null)
			{
				component.SetExecutable(this);
			}
			// The owner is set separately only when this executable owns the component without
			// being its executable. A component whose ExecutableId and OwnerId both equal Id gets
			// only SetExecutable.
			if (component.OwnerId == Id && component.OwnerId != component.ExecutableId && component.GetOwner() == null)
			{
				component.SetOwner(this);
			}
		}

		/// <summary>
		/// Tell the executable that it has to lower its scheduling priority to increase responsiveness of other threads/jobs
		/// </summary>
		protected void YieldJobExecutionPriority()
		{
			// Marks the execution as yielding; ReclaimJobExecutionPriority moves it back toward
			// executing.
			ExecutionState = ExecutionState.YieldingExecution;
		}

		/// <summary>
		/// Tell the executable that it should reclaim its scheduling priority because it needs to perform time-sensitive operations
		/// </summary>
		protected void ReclaimJobExecutionPriority()
		{
			// The calling thread blocks, checking every 100 ms, until another caller moves the
			// state off ReclaimingExecution; ContinueExecution does that by setting Executing.
			ExecutionState = ExecutionState.ReclaimingExecution;
			while (executableState == ExecutionState.ReclaimingExecution)
			{
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Defaults to true; derived executables override it to report false.
		/// </summary>
		protected virtual bool SupportsMappingTaskItems
		{
			get { return true; }
		}

		/// <summary>
		/// Empty default hook; derived executables override it to add their own datasource
		/// parameters.
		/// </summary>
		protected virtual void SetupInitialDatasourceParameters()
		{
		}

        /// <summary>
        /// Occurs when this executable/workflow has been added to a workflow.
        /// </summary>
        protected virtual void OnAddedToWorkflow()
        {
		}

        /// <summary>
        /// Occurs when this executable/workflow has been removed from a workflow.
        /// </summary>
        protected virtual void OnRemovedFromWorkflow()
        {            
        }
	}
}
