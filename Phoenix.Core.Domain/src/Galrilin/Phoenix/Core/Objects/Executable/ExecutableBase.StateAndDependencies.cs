/*
 * Handles an executable object's state changes, setup, copy rekeying, step links, status
 * propagation and task validation. A state change is stored, mirrored to the workflow and state
 * manager, announced through the event aggregator and posted as a status message. Initialize wires
 * collection events through AddEvents, then runs the setup hooks while the object browser copy
 * cache is locked. Changes to the prerequisite and subsequent step-id collections are mirrored
 * onto the linked executable's opposite collection. During a copy, PopulateKeysToIgnoreDuringRekey
 * gathers the ids of linked objects outside the copied subtree and fills _resultParameterPairs,
 * which PerformReparentCompleteAfterCopy then replays on the copy to restore result dependencies.
 */
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Messaging.Messages;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Objects.MappingProcess;
using Galrilin.Phoenix.Core.Reflection;
using Galrilin.Phoenix.Core.Serialization;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Utils;
using Galrilin.Phoenix.Core.Workflow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Galrilin.Phoenix.Core.Objects.Executable {
    /// <summary>
    /// Base class for executable objects such as tools and box objects.
    /// </summary>
    public abstract partial class ExecutableBase : ObjectBase, IExecutable  {
        #region Private Methods

        /// <summary>
        /// Does nothing when the state is unchanged, so no event, message or Modified flag follows.
        /// Otherwise it works in this order: store the new state, hand yielding or reclaiming
        /// states to the workflow, sync the Executing flag, raise ExecutionStateChanged with the
        /// prior and new states, post a status message, mark the object modified, and optionally
        /// flag the execution graph.
        /// </summary>
        private void ProcessExecutableState(ExecutionState state, bool updateExecutionGraph = true) {
            if (executableState != state) {
                var priorState = executableState;
                executableState = state;

                // Only the two hand-off states are copied to the workflow; every other state
                // leaves the workflow's own state as it is.
                if (IsPartOfWorkflow && (executableState == ExecutionState.YieldingExecution || executableState == ExecutionState.ReclaimingExecution)) {
                    Workflow.ExecutionState = executableState;
                }

                // IsExecuting is read after executableState has been assigned, so the Executing
                // flag follows the new state.
                if (IsExecuting) {
                    StateManager.Add(ObjectStateType.Executing, true);
                }
                else {
                    StateManager.Remove(ObjectStateType.Executing);
                }

                // The event aggregator is resolved through the global service locator on every
                // change, so a locator must be configured before any state transition happens.
                var locator = Microsoft.Practices.ServiceLocation.ServiceLocator.Current;
                var messenger = locator.GetInstance<Quavevel.Core.Interface.IEventAggregator>();
                messenger.Raise(new ExecutionStateChanged(this, priorState, state));

                // The resource key comes from the enum text, lower-cased. For example,
                // YieldingExecution gives "yieldingexecution" and the key
                // "status.yieldingexecution.message". If the value prints as a comma-separated
                // combination, the ", " separators are removed and the parts run together.
                var messageKey = state.ToString().Replace(", ", "").ToLower();
                PostStateMessage(ResourceStringHelper.GetExecutableResourceString("status." + messageKey + ".message", Name));

                Modified = true;

                // Passing false skips the graph pass. Each graph object gets the same Executing
                // flag as this object, and null objects or null state managers in the graph are
                // passed over by the null-conditional calls.
                if (updateExecutionGraph) {
                    foreach (var objectToExecute in GetExecutingGraphObjects(IsExecuting)) {
                        if (IsExecuting) {
                            objectToExecute?.StateManager?.Add(ObjectStateType.Executing, true);
                        }
                        else {
                            objectToExecute?.StateManager?.Remove(ObjectStateType.Executing);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method indicates whether the current object's status should be set to out-of-date because of the 
        /// provided object.  For example, tools with a derived output will set the objects in the derived output
        /// folder to out-of-date.  Classes that wish to add additional objects to the out-of-date checks should override this
        /// method.
        /// </summary>
        /// <param name="resultObject">The object of interest.</param>
        protected virtual bool CanSetOutputStateToOutOfDate(IObject resultObject) {
            // The default approves every result, so UpdateStatusOfDerivedOutput marks each
            // non-null result object out-of-date.
            return true;
        }

        /// <summary>
        /// Objects needing to perform additional validation steps should perform all validation here.  Returning
        /// a non-null list will result in an invalid execution and the messages will be contained in the 
        /// <see cref="LastValidationResults"/> field.
        /// </summary>
        protected virtual List<ValidationResult> PerformValidate() {
            // A null return adds no validation failures.
            return null;
        }

        /// <summary>
        /// This member is used to indicate whether to continue to perform execution after a validation failure.  By
        /// default, it is false which will result in execution being aborting after a validation failure.
        /// </summary>
        protected virtual bool RunWithFailedValidation {
            get {
                return false;
            }
        }

        /// <summary>
        /// Objects needing to maintain a collection of parameters must create the collection 
        /// object and return it in this method.  If the object creates the collection but does not return it  
        /// from this method, an invalid cast exception will result.
        /// </summary>
        protected virtual DatasourceParameterCollection CreateDatasourceParameterCollection() {
            // The collection is bound to this object's Id.
            return new DatasourceParameterCollection(Id);
        }

        /// <summary>
        /// For those objects that want to provide initial datasource results or outputs presented to the user.
        /// </summary>
        protected virtual void SetupInitialDatasourceResults() {

        }

        /// <summary>
        /// For those objects that want to provide initial parameters presented to the user in groups.
        /// </summary>
        protected virtual void SetupParameterGroups() {

        }

        /// <summary>
        /// For those objects that want to setup any data structures or collections to a default state after
        /// the object and children have been completely initialized.
        /// </summary>
        protected virtual void InitializeExecutableObject() {

        }

        /// <summary>
        /// Used to delay the adding of events and default data setup until the object graph has been fully deserialized.
        /// </summary>
        protected virtual bool DelayAddingEventsOnDeserialization {
            get {
                return false;
            }
        }

        /// <summary>
        /// For the objects that are intended to be saved as templates.
        /// </summary>
        protected virtual void SetupExecutableAsTemplate() {
            // Resets a template to a clean, never-run state: the last result is dropped, the
            // status is marked current and the state set to Ready before the results are cleared.
            lastExecutionResult = null;
            Status = ObjectStatusType.CurrentWithSource;
            ExecutionState = ExecutionState.Ready;

            ClearResults();
        }

        /// <summary>
        /// Resolved through GetResultFolder on every access; nothing is cached here.
        /// </summary>
        public ResultFolderObject ResultFolder => GetResultFolder();

        /// <summary>
        /// Returns a new list holding the result folder's children as they are at the time of the
        /// call. Adding to or removing from the returned list leaves the folder unchanged, and
        /// callers that change item status can iterate it without walking the folder's live
        /// collection.
        /// </summary>
        public IList<IObject> Results {
            get {
                var results = new List<IObject>();
                var resultFolder = GetResultFolder();

                for (var i = 0; i < resultFolder.Children.Count; i++) {
                    var obj = resultFolder.Children[i];
                    results.Add(obj);
                }

                return results;
            }
        }

        /// <summary>
        /// Each color hook may return Color.Empty to keep the default color that the diagram object
        /// already has. The width is always set to 140, whatever the subclass's diagram object
        /// sets.
        /// </summary>
        public override DiagramObject GetDiagramObjectForObject() {
            var executableObject = CreateDiagramObjectInstance();
            
            //This allows for different background shading
            var backColor = GetDiagramObjectInitialBackColor();
            if (backColor != Color.Empty) {
                executableObject.BackColor = backColor;
            }
            backColor = GetDiagramObjectInitialDetailSectionColor();
            if (backColor != Color.Empty) {
                executableObject.DetailSectionColor = backColor;
            }

            //This allows for specification of a mouse hover color
            backColor = GetDiagramObjectHoverColor();
            if (backColor != Color.Empty) {
                executableObject.HoverColor = backColor;
            }

            executableObject.Width = 140;

            return executableObject;
        }

        /// <summary>
        /// Subclasses override this to supply a derived diagram object type;
        /// GetDiagramObjectForObject applies colors and width to whatever is returned.
        /// </summary>
        protected virtual ExecutableDiagramObject CreateDiagramObjectInstance() {
            return new ExecutableDiagramObject(this);
        }

        /// <summary>
        /// Restricts the value indicating whether the current object can be parented to the new parent object to require
        /// that both parenting objects are templates or non-templates.  This ensures non-template objects don't get mixed
        /// into template objects and vice versa.
        /// </summary>
        /// <param name="newParent"></param>
        /// <returns></returns>
        protected override bool DetermineCanBeParentedTo(IObject newParent) {
            // Only a workflow can be a parent, and only when its IsTemplate matches this object's.
            // Any non-workflow parent, including null, makes the cast yield null and the result
            // false.
            var workflow = newParent as IWorkflow;
            return (workflow != null && workflow.IsTemplate == isTemplate);
        }

        /// <summary>
        /// The base children are created first, then the internal datasource folder, then the
        /// result folder.
        /// </summary>
        protected override void CreateChildObjects() {
            base.CreateChildObjects();

            CreateInternalDatasourceFolder();
            CreateResultFolder();
        }

        /// <summary>
        /// Objects can override this method to provide a more specific default color.
        /// </summary>
        /// <returns>The default color.</returns>
        public virtual Color GetDiagramObjectInitialBackColor() {
            return ExecutableDiagramObject.DefaultBackColor;
        }

        /// <summary>
        /// Objects can override this method to provide a more specific color to the detail graphical element.
        /// </summary>
        /// <returns>The default color.</returns>
        protected virtual Color GetDiagramObjectInitialDetailSectionColor() {
            return Color.FromArgb(240, 242, 249);
        }

        /// <summary>
        /// CheckDiagramObjectColors compares against this same hook, so overriding it changes both
        /// new and existing diagram objects.
        /// </summary>
        protected virtual Color GetDiagramObjectHoverColor() {
            return Color.FromArgb(233, 238, 247);
        }

        /// <summary>
        /// Fills keyCollection with ids that belong to linked objects outside the copied subtree,
        /// so they keep their values during rekeying. _resultParameterPairs is emptied or created
        /// first, so pairs from an earlier copy never carry over; datasource parameters are
        /// gathered before parameter groups.
        /// </summary>
        protected override void PopulateKeysToIgnoreDuringRekey(List<Guid> keyCollection, IObject topLevelCopiedObject) {
            base.PopulateKeysToIgnoreDuringRekey(keyCollection, topLevelCopiedObject);

            if (_resultParameterPairs == null) {
                _resultParameterPairs = new List<ResultParameterPair>();
            }
            else {
                _resultParameterPairs.Clear();
            }

            PopulateFromDatasourceParameters(keyCollection, topLevelCopiedObject);
            PopulateParameterGroups(keyCollection, topLevelCopiedObject);
        }

        /// <summary>
        /// Performs custom external validation steps of the current object by returning a list of any resulting validation
        /// messages.
        /// </summary>
        protected List<ValidationResult> PerformExternalValidation() {
            // Returns null, which means no external validation messages.
            return null;
        }

        /// <summary>
        /// For each datasource parameter, a mapped worksheet takes precedence over a mapped result.
        /// A worksheet adds its id and its column ids. A result adds its executable, the result,
        /// its columns, the owner and the parent executables, and records a pair for later
        /// relinking.
        /// </summary>
        private void PopulateFromDatasourceParameters(List<Guid> keyCollection, IObject topLevelCopiedObject) {
            foreach (IDatasourceParameter parameter in datasourceParameters) {
                var datasourceMapping = parameter.DatasourceMapping;

                //The dependent parameters are being skipped by design
                if (datasourceMapping.MappedWorksheet != null) {
                    // The worksheet is kept out of rekeying only when it lies outside both the
                    // internal datasource folder and the copied subtree. The Contains check stops
                    // a worksheet shared by several parameters from adding its columns twice.
                    if (!datasourceMapping.MappedWorksheet.IsDescendentOf(_internalDatasourceFolder) &&
                        !datasourceMapping.MappedWorksheet.IsDescendentOf(topLevelCopiedObject) &&
                        !keyCollection.Contains(datasourceMapping.MappedWorksheet.Id)) {
                        keyCollection.Add(datasourceMapping.MappedWorksheet.Id);
                        keyCollection.AddRange((from t in datasourceMapping.MappedWorksheet.Columns select t.Id));
                    }
                }
                else if (datasourceMapping.MappedDatasourceResultId != null) {
                    // As in the parameter group pass, a result whose executable cannot be
                    // resolved is skipped.
                    var executable = datasourceMapping.MappedDatasourceResultId.GetExecutable();

                    // Executables inside the copied subtree are left to be rekeyed along with the
                    // copy.
                    if (executable != null && !executable.IsDescendentOf(topLevelCopiedObject)) {
                        keyCollection.Add(executable.Id);
                        keyCollection.Add(datasourceMapping.MappedDatasourceResultId.Id);
                        // The result is looked up by id in the executable's own DatasourceResults.
                        // If no result is found, the executable and result ids already added stay
                        // in the list, but no columns are added and no pair is recorded.
                        var result = executable.DatasourceResults[datasourceMapping.MappedDatasourceResultId.Id];

                        if (result != null) {
                            keyCollection.AddRange((from t in result.OutputColumns select t.Id.Id));

                            var worksheet = result.GetWorksheet();
                            if (worksheet != null) {
                                keyCollection.AddRange((from t in worksheet.Columns select t.Id));
                            }

                            // The owner id is always added, and the executable id only when it
                            // differs. For example, when both ids are the same Guid, only one
                            // entry is added.
                            keyCollection.Add(result.ResultId.OwnerId);
                            if (result.ResultId.OwnerId != result.ResultId.ExecutableId) {
                                keyCollection.Add(result.ResultId.ExecutableId);
                            }

                            // Walks up the Parent chain while each parent is an IExecutable and
                            // stops at the first parent that is not. Ids already listed, those
                            // inside the copied subtree and the top copied object itself are
                            // skipped.
                            for (var currentExecutable = executable; currentExecutable != null; currentExecutable = currentExecutable.Parent as IExecutable) {
                                if (!keyCollection.Contains(currentExecutable.Id) &&
                                    !currentExecutable.IsDescendentOf(topLevelCopiedObject) &&
                                    currentExecutable.Id != topLevelCopiedObject.Id) {
                                    keyCollection.Add(currentExecutable.Id);
                                }
                            }

                            // The pair lets PerformReparentCompleteAfterCopy add the copied
                            // parameter back to this result's dependents.
                            _resultParameterPairs.Add(new ResultParameterPair(result, parameter));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Within each parameter, an input object takes precedence over a mapped result id. An
        /// external input object adds its id, plus column ids when it is a worksheet. A mapped
        /// result adds the same ids as in the datasource pass, but columns only for datasource
        /// results.
        /// </summary>
        private void PopulateParameterGroups(List<Guid> keyCollection, IObject topLevelCopiedObject) {
            foreach (var parameterGroup in ParameterGroups) {
                foreach (var parameter in parameterGroup) {
                    var inputObject = parameter.InputObject as IObject;

                    if (inputObject != null) {
                        var obj = inputObject;

                        if (!obj.IsDescendentOf(_internalDatasourceFolder) && !obj.IsDescendentOf(topLevelCopiedObject) &&
                            !keyCollection.Contains(obj.Id)) {
                            keyCollection.Add(obj.Id);

                            if (obj is IWorksheet) {
                                var worksheet = obj as IWorksheet;
                                keyCollection.AddRange(from t in worksheet.Columns select t.Id);
                            }
                        }
                    }
                    else if (parameter.MappedResultId != null) {
                        var executable = parameter.MappedResultId.GetExecutable();

                        if (executable != null && !executable.IsDescendentOf(topLevelCopiedObject)) {
                            keyCollection.Add(executable.Id);
                            keyCollection.Add(parameter.MappedResultId.Id);

                            // GetResult can return any result kind, so a pair is recorded for
                            // every resolved result, while column ids need the datasource cast
                            // below.
                            var result = parameter.MappedResultId.GetResult();
                            // This is null when the result is null or is not a datasource result,
                            // which skips the column step.
                            var datasourceResult = result as IDatasourceResult;

                            if (result != null) {
                                keyCollection.Add(result.ResultId.OwnerId);
                                if (result.ResultId.OwnerId != result.ResultId.ExecutableId) {
                                    keyCollection.Add(result.ResultId.ExecutableId);
                                }

                                for (var currentExecutable = executable; currentExecutable != null; currentExecutable = currentExecutable.Parent as IExecutable) {
                                    if (!keyCollection.Contains(currentExecutable.Id) &&
                                        !currentExecutable.IsDescendentOf(topLevelCopiedObject) &&
                                        currentExecutable.Id != topLevelCopiedObject.Id) {
                                        keyCollection.Add(currentExecutable.Id);
                                    }
                                }

                                _resultParameterPairs.Add(new ResultParameterPair(result, parameter));
                            }

                            if (datasourceResult != null) {
                                keyCollection.AddRange((from t in datasourceResult.OutputColumns select t.Id.Id));

                                var worksheet = datasourceResult.GetWorksheet();
                                if (worksheet != null) {
                                    keyCollection.AddRange((from t in worksheet.Columns select t.Id));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the source's pair list into a new list holding the same pair objects. For each
        /// pair whose parameter is a datasource parameter, it finds this copy's parameter with the
        /// same name, adds it to the result's dependents if it is missing, and draws a result
        /// connector on the workflow diagram. Pairs from parameter groups leave parameter null and
        /// are skipped.
        /// </summary>
        protected override void PerformReparentCompleteAfterCopy(IObject sourceObject) {
            base.PerformReparentCompleteAfterCopy(sourceObject);
            var executable = sourceObject as ExecutableBase;

            if (executable?._resultParameterPairs != null) {
                _resultParameterPairs = new List<ResultParameterPair>(executable._resultParameterPairs);

                foreach (var pair in _resultParameterPairs) {
                    var result = pair.Result;
                    IParameter parameter = null;

                    if (pair.Parameter is IDatasourceParameter) {
                        foreach (IDatasourceParameter item in datasourceParameters) {
                            // The first parameter with a matching name is taken. Equals(object,
                            // object) also treats two null names as a match.
                            if (Equals(pair.Parameter.Name, item.Name)) {
                                parameter = item;
                                break;
                            }
                        }
                    }

                    // The Contains check keeps a parameter from being added to the same result's
                    // dependents twice when pairs repeat.
                    if (parameter != null && !result.DependentParameters.Contains(parameter.ParameterId)) {
                        result.DependentParameters.Add(parameter.ParameterId);

                        if (IsPartOfWorkflow) {
                            var diagram = (ExecutableDiagramObject) Workflow.WorkflowDiagramInformation.GetDiagramObjectForTag(GetObjectIdentifierWithoutVersion());
                            diagram.AddResultConnector(parameter.ParameterId, result.ResultId, Workflow.WorkflowDiagramInformation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The default returns an empty array, so no object ids are excluded unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual Guid[] GetObjectIdsToIgnoreDuringClear() {
            return new Guid[0];
        }

        /// <summary>
        /// The default returns an empty array, so no plot ids are excluded unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual Guid[] GetPlotIdsToIgnoreDuringClear() {
            return new Guid[0];
        }

        /// <summary>
        /// Lazy lookup that runs only while the cached folder is null and an id is stored. It tries
        /// the object browser service first, then scans the direct Children by Id. If both fail the
        /// field stays null and the lookup is tried again on the next call. With an empty id it
        /// returns the current field value without looking anything up.
        /// </summary>
        protected InternalDatasourceFolderObject GetInternalDatasourceFolder() {
            if (_internalDatasourceFolder == null && internalDatasourceFolderId != Guid.Empty) {
                _internalDatasourceFolder = ServiceManager.ObjectBrowserService.GetObject(
                    internalDatasourceFolderId) as InternalDatasourceFolderObject;

                if (_internalDatasourceFolder == null) {
                    for (var i = 0; i < Children.Count; i++) {
                        if (Children[i]?.Id == internalDatasourceFolderId) {
                            _internalDatasourceFolder = Children[i] as InternalDatasourceFolderObject;
                            break;
                        }
                    }
                }
            }

            return _internalDatasourceFolder;
        }

        /// <summary>
        /// Initialize copies this value onto the datasource parameter collection.
        /// </summary>
        protected virtual bool AllowsPrimaryDatasourceCandidates => false;

        /// <summary>
        /// An item already in taskItems is ignored, so an item that was not added here never enters
        /// customTaskItems.
        /// </summary>
        protected void AddCustomTaskItem(TaskItem taskItem) {
            if (!taskItems.Contains(taskItem)) {
                taskItems.Add(taskItem);
                customTaskItems.Add(taskItem);
            }
        }

        /// <summary>
        /// Removal is guarded by taskItems membership, so an item only in customTaskItems stays
        /// there.
        /// </summary>
        protected void RemoveCustomTaskItem(TaskItem taskItem) {
            if (taskItems.Contains(taskItem)) {
                taskItems.Remove(taskItem);
                customTaskItems.Remove(taskItem);
            }
        }

        /// <summary>
        /// Only the custom items are taken out of taskItems; other task items remain. The custom
        /// list is emptied afterwards.
        /// </summary>
        protected void ClearCustomTaskItems() {
            foreach (var customTaskItem in customTaskItems) {
                if (taskItems.Contains(customTaskItem)) {
                    taskItems.Remove(customTaskItem);
                }
            }

            customTaskItems.Clear();
        }

        /// <summary>
        /// The message goes to the main application status bar only when PostStateToMainForm is
        /// true.
        /// </summary>
        protected void PostStateMessage(ResourceString message) {
            if (PostStateToMainForm) {
                UIUtils.PostMainApplicationStatusMessage((string)message);
            }
        }

        /// <summary>
        /// Posting an empty string blanks the status bar message.
        /// </summary>
        protected void ClearStateMessage() {
            if (PostStateToMainForm) {
                UIUtils.PostMainApplicationStatusMessage(string.Empty);
            }
        }
        
        /// <summary>
        /// Subclasses return false to keep state changes off the main application status bar.
        /// </summary>
        protected virtual bool PostStateToMainForm => true;

        protected TaskItemCollection TaskItems => taskItems;

        #endregion

        #region "Events"

        //Note: most of the event handlers are maintained within the workflow so as to decouple the executable object from the
        //      workflow as much as possible
        private void CollectionModifiedChanged(object sender, ModifiedChangedEventArgs e) {
            // Only a change to modified is passed on. A collection reporting unmodified never
            // clears this object's Modified flag.
            if (e.Modified) {
                Modified = true;
            }
        }

        /// <summary>
        /// Does nothing while deserializing. Non-container objects get their parameter and result
        /// ids reassigned. Events and the mapping listener are set up before the setup hooks run.
        /// The copy cache is unlocked in the finally block even when a setup hook throws, and
        /// service availability is checked again before each call.
        /// </summary>
        private void Initialize() {
            if (!Deserializing) {
                datasourceParameters.ReassignExecutableIds = !IsContainerObject;
                datasourceParameters.AllowPrimaryDatasourceCandidates = AllowsPrimaryDatasourceCandidates;
                datasourceResults.ReassignIds = !IsContainerObject;

                AddEvents();
                mappingEventListener = new MappingEventListener(this);

                InitializeExecutableObject();

                if (ServiceManager.IsObjectBrowserServiceAvailable) {
                    ServiceManager.ObjectBrowserService.LockObjectBrowserCopyCache();
                }

                try {
                    if (ServiceManager.IsObjectBrowserServiceAvailable) {
                        ServiceManager.ObjectBrowserService.AddObjectToCopyCache(this);
                    }

                    SetupInitialDatasourceParameters();
                    SetupParameterGroups();

                    SetupInitialDatasourceResults();
                }
                finally {
                    if (ServiceManager.IsObjectBrowserServiceAvailable) {
                        ServiceManager.ObjectBrowserService.UnlockObjectBrowserCopyCache();
                    }
                }
            }
        }

        /// <summary>
        /// When this object is itself a workflow, stale parameters are cleared before subscribing.
        /// Every call adds another subscription to each event, so this must run only once per
        /// object or each handler fires more than once. Diagram information and result shortcut
        /// rules are optional; the other collections are used without a null check.
        /// </summary>
        private void AddEvents() {
            (this as IWorkflow)?.ClearStaleParameters();

            addEventsForMappingProcess();

            if (diagramInformation != null) {
                diagramInformation.ModifiedChanged += DiagramInformationModifiedChanged;
            }

            parameterGroups.ModifiedChanged += CollectionModifiedChanged;
            resultGroups.ModifiedChanged += CollectionModifiedChanged;

            prerequisiteStepIds.ModifiedChanged += CollectionModifiedChanged;
            prerequisiteStepIds.Added += PrerequisiteStepIds_Added;
            prerequisiteStepIds.Removed += PrerequisiteStepIds_Removed;
            prerequisiteStepIds.Replaced += PrerequisiteStepIds_Replaced;
            prerequisiteStepIds.Cleared += PrerequisiteStepIds_Cleared;

            subsequentStepIds.ModifiedChanged += CollectionModifiedChanged;
            subsequentStepIds.Added += SubsequentStepIds_Added;
            subsequentStepIds.Removed += SubsequentStepIds_Removed;
            subsequentStepIds.Replaced += SubsequentStepIds_Replaced;
            subsequentStepIds.Cleared += SubsequentStepIds_Cleared;

            if (resultShortcutRules != null) {
                resultShortcutRules.RulesChanged += ResultShortcutRules_RulesChanged;
            }

            AddTaskItemEvents();
        }

        private void AddTaskItemEvents() {
            if (taskItems != null) {
                taskItems.TaskItemAdded += taskItems_TaskItemAdded;
                taskItems.TaskItemRemoving += taskItems_TaskItemRemoving;
                taskItems.TaskItemsClearing += taskItems_TaskItemsClearing;
            }
        }

        /// <summary>
        /// Unsubscribes the same three handlers that AddTaskItemEvents attaches, and tolerates a
        /// null collection in the same way.
        /// </summary>
        private void RemoveTaskItemEvents() {
            if (taskItems != null) {
                taskItems.TaskItemAdded -= taskItems_TaskItemAdded;
                taskItems.TaskItemRemoving -= taskItems_TaskItemRemoving;
                taskItems.TaskItemsClearing -= taskItems_TaskItemsClearing;
            }
        }

        /// <summary>
        /// Adding a subsequent step makes that step list this object as a prerequisite, which keeps
        /// the two-way link consistent.
        /// </summary>
        private void SubsequentStepIds_Added(object sender, ItemEventArgs<ObjectIdentifier> e) {
            AddPrerequisiteId(e.Item);
        }

        private void SubsequentStepIds_Removed(object sender, ItemEventArgs<ObjectIdentifier> e) {
            RemovePrerequisiteId(e.Item);
        }

        /// <summary>
        /// A replace is handled as removing the link to the old step and then adding one to the new
        /// step.
        /// </summary>
        private void SubsequentStepIds_Replaced(object sender, ItemReplacedEventArgs<ObjectIdentifier> e) {
            RemovePrerequisiteId(e.OldItem);
            AddPrerequisiteId(e.NewItem);
        }

        /// <summary>
        /// Each cleared step drops this object from its prerequisites.
        /// </summary>
        private void SubsequentStepIds_Cleared(object sender, CollectionClearedEventArgs<ObjectIdentifier> e) {
            foreach (var objectIdentifier in e.ClearedItems) {
                RemovePrerequisiteId(objectIdentifier);
            }
        }

        /// <summary>
        /// Adding a prerequisite makes that step list this object as a subsequent step.
        /// </summary>
        private void PrerequisiteStepIds_Added(object sender, ItemEventArgs<ObjectIdentifier> e) {
            AddDependentId(e.Item);
        }

        private void PrerequisiteStepIds_Removed(object sender, ItemEventArgs<ObjectIdentifier> e) {
            RemoveDependentId(e.Item);
        }

        /// <summary>
        /// The link to the old prerequisite is removed before the link to the new one is added.
        /// </summary>
        private void PrerequisiteStepIds_Replaced(object sender, ItemReplacedEventArgs<ObjectIdentifier> e) {
            RemoveDependentId(e.OldItem);
            AddDependentId(e.NewItem);
        }

        private void PrerequisiteStepIds_Cleared(object sender, CollectionClearedEventArgs<ObjectIdentifier> e) {
            foreach (var objectIdentifier in e.ClearedItems) {
                RemoveDependentId(objectIdentifier);
            }
        }

        /// <summary>
        /// The target is resolved through the object browser service, and identifiers that don't
        /// resolve to an executable are ignored. The versionless identifier of this object is
        /// stored. The Contains check prevents a duplicate, and Save persists the target only when
        /// something was added.
        /// </summary>
        private void AddDependentId(ObjectIdentifier identifier) {
            if (identifier != null) {
                var executable = ServiceManager.ObjectBrowserService.GetObject(identifier) as IExecutable;
                var idWithoutVersion = GetObjectIdentifierWithoutVersion();

                if (executable != null && !executable.SubsequentStepIds.Contains(idWithoutVersion)) {
                    executable.SubsequentStepIds.Add(idWithoutVersion);
                    executable.Save();
                }
            }
        }

        /// <summary>
        /// Nothing is changed when the target can't be resolved or doesn't list this object.
        /// </summary>
        private void RemoveDependentId(ObjectIdentifier identifier) {
            if (identifier != null) {
                var executable = ServiceManager.ObjectBrowserService.GetObject(identifier) as IExecutable;
                var idWithoutVersion = GetObjectIdentifierWithoutVersion();

                if (executable != null && executable.SubsequentStepIds.Contains(idWithoutVersion)) {
                    executable.SubsequentStepIds.Remove(idWithoutVersion);
                }
            }
        }

        /// <summary>
        /// Mirrors AddDependentId on the target's prerequisite list: it resolves the target, skips
        /// duplicates and saves only after an addition.
        /// </summary>
        private void AddPrerequisiteId(ObjectIdentifier identifier) {
            if (identifier != null) {
                var executable = ServiceManager.ObjectBrowserService.GetObject(identifier) as IExecutable;
                var idWithoutVersion = GetObjectIdentifierWithoutVersion();

                if (executable != null && !executable.PrerequisiteStepIds.Contains(idWithoutVersion)) {
                    executable.PrerequisiteStepIds.Add(idWithoutVersion);
                    executable.Save();
                }
            }
        }

        /// <summary>
        /// Removes this object's versionless identifier from the target's prerequisites and saves
        /// only when it was present.
        /// </summary>
        private void RemovePrerequisiteId(ObjectIdentifier identifier) {
            if (identifier != null) {
                var executable = ServiceManager.ObjectBrowserService.GetObject(identifier) as IExecutable;
                var idWithoutVersion = GetObjectIdentifierWithoutVersion();

                if (executable != null && executable.PrerequisiteStepIds.Contains(idWithoutVersion)) {
                    executable.PrerequisiteStepIds.Remove(idWithoutVersion);
                    executable.Save();
                }
            }
        }

        /// <summary>
        /// When the object is not in a workflow there is no diagram object, and nothing is redrawn.
        /// </summary>
        private void InvalidateWorkflowDiagramObject() {
            var workflowDiagramObject = GetWorkflowDiagramObject();
            workflowDiagramObject?.Invalidate(true);
        }

        /// <summary>
        /// The source is recorded with the current UTC time. It is added only when the identifier
        /// resolves to an object that is not a descendant of this one, so the object's own children
        /// never become its sources.
        /// </summary>
        private void AddSource(ObjectIdentifier objectId) {
            var sourceInfo = new ObjectInfo(objectId, DateTime.UtcNow);

            if (sourceInfo.Object != null && !sourceInfo.Object.IsDescendentOf(this)) {
                SourceObjects.Add(sourceInfo);
            }
        }

        private void RemoveSource(ObjectIdentifier objectId) {
            SourceObjects.Remove(objectId);
        }

        private void DiagramInformationModifiedChanged(object sender, ModifiedChangedEventArgs e) {
            if (e.Modified) {
                Modified = true;
            }
        }

        /// <summary>
        /// Returns null when the object is outside a workflow or when the workflow or its diagram
        /// information is missing.
        /// </summary>
        private DiagramObject GetWorkflowDiagramObject() {
            DiagramObject diagramObject = null;

            if (IsPartOfWorkflow) {
                diagramObject = Workflow?.WorkflowDiagramInformation?.GetDiagramObjectForTag(GetObjectIdentifierWithoutVersion());
            }

            return diagramObject;
        }

        /// <summary>
        /// Skipped while the object is being deleted. Otherwise it works on the Results snapshot,
        /// marking each non-null result out-of-date when CanSetOutputStateToOutOfDate approves it.
        /// </summary>
        private void UpdateStatusOfDerivedOutput() {
            if (!IsDeleting) {
                foreach (var resultObject in Results) {
                    if (resultObject != null && CanSetOutputStateToOutOfDate(resultObject)) {
                        resultObject.Status = ObjectStatusType.OutOfDate;
                    }
                }
            }
        }

        /// <summary>
        /// Executables that have not executed are ignored, and their dependents are not visited. A
        /// CurrentWithSource status becomes OutOfDate while the target temporarily carries this
        /// object's ForceStatusUpdateDuringDeserialization flag, which is restored afterwards.
        /// Unless this object is a workflow, the method recurses into every parameter that depends
        /// on the target's datasource results and result groups, always passing true. For example,
        /// in a chain A to B to C, calling it for B marks B and then C.
        /// </summary>
        private void UpdateStatusOfDependentExecutables(IExecutable executable, bool setStatusToOutOfDate) {
            if (executable != null && executable.HasExecuted) {
                if (setStatusToOutOfDate && executable.Status == ObjectStatusType.CurrentWithSource) {
                    var priorCheckDuringDeserialization = executable.ForceStatusUpdateDuringDeserialization;
                    executable.ForceStatusUpdateDuringDeserialization = ForceStatusUpdateDuringDeserialization;
                    executable.Status = ObjectStatusType.OutOfDate;
                    executable.ForceStatusUpdateDuringDeserialization = priorCheckDuringDeserialization;
                }

                if (!(this is IWorkflow)) {
                    foreach (IDatasourceResult datasourceResult in executable.DatasourceResults) {
                        foreach (IParameterId dependentId in datasourceResult.DependentParameters) {
                            UpdateStatusOfDependentExecutables(dependentId.GetExecutable(), true);
                        }
                    }

                    foreach (ResultGroup resultGroup in executable.ResultGroups) {
                        foreach (IResult result in resultGroup) {
                            foreach (IParameterId dependentId in result.DependentParameters) {
                                UpdateStatusOfDependentExecutables(dependentId.GetExecutable(), true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for null entries and valid results, which are the ones that carry no
        /// failure message.
        /// </summary>
        private static bool ValidationResultRemoval(ValidationResult target) {
            return target == null || target.IsValid;
        }

        /// <summary>
        /// Each top-level task item is checked, and its children are checked through
        /// AddTaskItemToValidationResults.
        /// </summary>
        private void PerformTaskEvaluation(List<ValidationResult> validationResults) {
            foreach (ITaskItem taskItem in taskItems) {
                AddTaskItemToValidationResults(taskItem, validationResults);
            }
        }

        /// <summary>
        /// A null or empty collection reports that no message was added. The || short-circuits, so
        /// once one child adds a message the remaining children are not checked. For example, if
        /// two required children are both incomplete, only the first one is reported.
        /// </summary>
        private bool AddChildTaskItemsToValidationResults(GenericCollection<TaskItem> childTaskItems, List<ValidationResult> validationResults) {
            if (childTaskItems == null) {
                return false;
            }
            if (childTaskItems.Count == 0) {
                return false;
            }
            return childTaskItems.Aggregate(false, (current, taskItem) => current || AddTaskItemToValidationResults(taskItem, validationResults));
        }

        /// <summary>
        /// Children are checked first, and a required but incomplete parent adds its own message
        /// only when no child reported. For example, a parent and child that are both incomplete
        /// produce one message, for the child.
        /// </summary>
        private bool AddTaskItemToValidationResults(ITaskItem taskItem, List<ValidationResult> validationResults) {
            var hasAddedMessage = AddChildTaskItemsToValidationResults(taskItem.ChildTaskItems, validationResults);

            if (taskItem.Required && !taskItem.Completed && !hasAddedMessage) {
                var result = new ValidationResult(ResourceStringHelper.GetExecutableResourceString("task.item.validation", taskItem.Caption));
                validationResults.Add(result);
                hasAddedMessage = true;
            }

            return hasAddedMessage;
        }

        /// <summary>
        /// Brings an existing diagram object's three colors in line with the current hook values.
        /// Unlike GetDiagramObjectForObject, a Color.Empty return is applied here too.
        /// </summary>
        private void CheckDiagramObjectColors(ExecutableDiagramObject diagramObject) {
            if (diagramObject.BackColor != GetDiagramObjectInitialBackColor()) {
                diagramObject.BackColor = GetDiagramObjectInitialBackColor();
            }
            if (diagramObject.DetailSectionColor != GetDiagramObjectInitialDetailSectionColor()) {
                diagramObject.DetailSectionColor = GetDiagramObjectInitialDetailSectionColor();
            }
            if (diagramObject.HoverColor != GetDiagramObjectHoverColor()) {
                diagramObject.HoverColor = GetDiagramObjectHoverColor();
            }
        }

        #endregion
    }
}
