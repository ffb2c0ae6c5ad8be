/*
 * Reacts to changes in an executable's owned collections (context mappings, mapped contexts,
 * datasource results, parameter groups and result groups) and to events raised by the items inside
 * them. Add handlers attach per-item handlers, and remove or clear handlers detach them, so events
 * reach this object only for items it currently holds. Mapping and context handlers also set
 * Modified and mark Status OutOfDate. When the executable sits in a workflow, its parameters and
 * results are mirrored into that workflow as linked copies. The datasource helpers then repeat the
 * step on the workflow itself, climbing through nested workflows while each level has a parent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Galrilin.Phoenix.Core.Collections;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Common;
using Galrilin.Phoenix.Core.Objects.ExecutionLog;
using Galrilin.Phoenix.Core.Objects.Executable.Mapping;
using Galrilin.Phoenix.Core.Objects.FolderView;
using Galrilin.Phoenix.Core.Objects.RelatedData;
using Galrilin.Phoenix.Core.Services;
using Galrilin.Phoenix.Core.Tasking;
using Galrilin.Phoenix.Core.Types;
using Galrilin.Phoenix.Core.Workflow;

namespace Galrilin.Phoenix.Core.Objects.Executable
{
  public abstract partial class ExecutableBase : ObjectBase, IExecutable, IAuditable, IHelpInfoProvider, ITaskListProvider
  {
    /// <summary>
    /// Runs when a mapping's datasource result is set or cleared; a null NewId raises the removed
    /// event instead of the set event. When a new result is set, its executable becomes a source,
    /// and columns are carried over unless the parameter is linked. Inside a workflow, the
    /// parameter is either dropped from the workflow or offered to it, depending on its mapped
    /// result. Modified is set before the event is raised, and Status becomes OutOfDate last.
    /// </summary>
    private void mappingDatasourceResultSet(object sender, DatasourceResultChangedEventArgs e)
    {
      if (e.NewId != null)
      {
        if (e.NewId.GetExecutable() != null)
        {
          AddSource(e.NewId.GetExecutable().GetObjectIdentifier());
        }

        if (!e.Mapping.DatasourceParameter.IsLinkedParameter)
        {
          handleCarryOverColumnAdditionForMapping(e.Mapping);
        }
      }

      if (IsPartOfWorkflow)
      {
        // This tests the mapping's current MappedDatasourceResultId, not e.NewId.
        if (e.Mapping.MappedDatasourceResultId != null)
        {
          var workflowState = e.Mapping.MappedDatasourceResultId.GetExecutable();
          if (workflowState != null && workflowState.IsPartOfWorkflow)
          {
            if (workflowState.HideInternallyMappedParameters)
            {
              // Removal needs two things: the source executable hides internally mapped
              // parameters, and it is in this same workflow or IsDescendentOf reports it under
              // this workflow.
              if ((this.Workflow == workflowState.Workflow) || (workflowState.IsDescendentOf(this.Workflow)))
              {
                RemoveDatasourceParameterFromWorkflow(e.Mapping.DatasourceParameter);  
              }
            }
          }
        }
        else
        {
          // An unmapped parameter is offered to the workflow. AddDatasourceParameterToWorkflow
          // applies its own filters: linking allowed, not deleting, not already present.
          AddDatasourceParameterToWorkflow(e.Mapping.DatasourceParameter);
        }
      }

      Modified = true;

      if (e.NewId != null)
      {
        OnMappedDatasourceResultSet(e);
      }
      else
      {
        OnMappedDatasourceResultRemoved(e);
      }

      Status = ObjectStatusType.OutOfDate;
    }

    #region ContextMappings

    /// <summary>
    /// The new mapping is attached before the change is flagged. Unlike Clearing, this handler sets
    /// Modified even while Deserializing is true.
    /// </summary>
    private void contextMappings_Added(object sender, ItemEventArgs<IContextMapping> e)
    {
      addContextMappingEvents(e.Item);

      Modified = true;
      Status = ObjectStatusType.OutOfDate;
    }

    /// <summary>
    /// Detaches while the mapping is still in the collection, so its later events no longer reach
    /// this object.
    /// </summary>
    private void contextMappings_Removing(object sender, ItemEventArgs<IContextMapping> e)
    {
      removeContextMappingEvents(e.Item);

      Modified = true;
      Status = ObjectStatusType.OutOfDate;
    }

    /// <summary>
    /// The old mapping is detached before the new one is attached, then the change is flagged as
    /// for add and remove.
    /// </summary>
    private void contextMappings_Replacing(object sender, ItemReplacedEventArgs<IContextMapping> e)
    {
      removeContextMappingEvents(e.OldItem);
      addContextMappingEvents(e.NewItem);

      Modified = true;
      Status = ObjectStatusType.OutOfDate;
    }

    /// <summary>
    /// The cast to ContextMappingCollection throws InvalidCastException if sender is another type.
    /// Each mapping is detached while the collection still holds it. The change is flagged only
    /// when Deserializing is false.
    /// </summary>
    private void contextMappings_Clearing(object sender, EventArgs e)
    {
      foreach (IContextMapping contextMapping in (ContextMappingCollection) sender)
      {
        removeContextMappingEvents(contextMapping);
      }

      if (!Deserializing)
      {
        Modified = true;
        Status = ObjectStatusType.OutOfDate;
      }
    }

    #region MappedContext

    /// <summary>
    /// As with clearing mappings, the event wiring happens in every case, but the change is flagged
    /// only when Deserializing is false.
    /// </summary>
    private void mappedContextsMappedContextAdded(object sender, MappedContextEventArgs e)
    {
      addMappedContextInformationEvents(e.MappedContextInformation);

      if (!Deserializing)
      {
        Modified = true;
        Status = ObjectStatusType.OutOfDate;
      }
    }

    private void mappedContextsMappedContextRemoved(object sender, MappedContextEventArgs e)
    {
      removeMappedContextInformationEvents(e.MappedContextInformation);

      if (!Deserializing)
      {
        Modified = true;
        Status = ObjectStatusType.OutOfDate;
      }
    }

    /// <summary>
    /// Forwards the sender through an as-cast, so a sender of another type arrives as null.
    /// </summary>
    private void informationColumnInformation_Added(object sender, ItemEventArgs<IColumnInformation> e)
    {
      includeColumnInformation(sender as IMappedContextInformation, e.Item);
    }

    private void informationColumnInformation_Removed(object sender, ItemEventArgs<IColumnInformation> e)
    {
      removeColumnInformation(sender as IMappedContextInformation, e.Item);
    }

    /// <summary>
    /// Runs before the column leaves, while its MappingContexts are still readable. The hard cast
    /// throws if sender is not an IMappedContextInformation.
    /// </summary>
    private void information_ColumnInformationRemoving(object sender, ItemEventArgs<IColumnInformation> e)
    {
      var senderMappedContext = (IMappedContextInformation) sender;
      handleCarryOverColumnRemoval(e.Item, e.Item.MappingContexts, senderMappedContext.DatasourceMapping.DatasourceParameter);
    }

    /// <summary>
    /// Carry-over of the added column runs first, then the change is flagged.
    /// </summary>
    private void includeColumnInformation(IMappedContextInformation mappedContextInformation, IColumnInformation columnInformation)
    {
      handleCarryOverColumnAddition(columnInformation);

      Modified = true;
      Status = ObjectStatusType.OutOfDate;
    }

    private void removeColumnInformation(IMappedContextInformation mappedContextInformation, IColumnInformation columnInformation)
    {
      Modified = true;
      Status = ObjectStatusType.OutOfDate;
    }

    private void informationColumnInformation_Cleared(object sender, EventArgs e)
    {
      Modified = true;
      Status = ObjectStatusType.OutOfDate;
    }

    /// <summary>
    /// Only a true Modified is passed on. A child reporting false never clears this object's flag,
    /// so one modified column keeps the executable modified.
    /// </summary>
    private void columnInformation_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
    {
      if (e.Modified)
      {
        Modified = true;
      }
    }

    #endregion MappedContext

    /// <summary>
    /// Follows the same rule as columnInformation_ModifiedChanged, for context mappings.
    /// </summary>
    private void contextMapping_ModifiedChanged(object sender, ModifiedChangedEventArgs e)
    {
      if (e.Modified)
      {
        Modified = true;
      }
    }

  #endregion ContextMappings

    #region DatasourceResults
    private void datasourceResultsDatasourceResultAdded(object sender, ItemEventArgs<IDatasourceResult> e)
    {
      handleDatasourceResultAdded(e.Item);
    }

    private void datasourceResultsDatasourceResultRemoved(object sender, ItemEventArgs<IDatasourceResult> e)
    {
      handleDatasourceResultRemoved(e.Item);
    }

    /// <summary>
    /// Handled as a removal followed by an addition: the old result leaves the workflow and loses
    /// its handlers before the new one is linked and wired.
    /// </summary>
    private void datasourceResultsDatasourceResultReplaced(object sender, ItemReplacedEventArgs<IDatasourceResult> e)
    {
      handleDatasourceResultRemoved(e.OldItem);
      handleDatasourceResultAdded(e.NewItem);
    }

    /// <summary>
    /// Iterates this object's DatasourceResults rather than sender, before the items are gone. Each
    /// result is force-removed from the workflow and detached.
    /// </summary>
    private void datasourceResultsDatasourceResultsClearing(object sender, EventArgs e)
    {
      foreach (IDatasourceResult datasourceResult in DatasourceResults)
      {
        handleDatasourceResultRemoved(datasourceResult);
        removeDatasourceResultEvents(datasourceResult);
      }
    }

    /// <summary>
    /// Order: link into the workflow, carry columns over for all mappings, then attach the result's
    /// handlers.
    /// </summary>
    private void handleDatasourceResultAdded(IDatasourceResult result)
    {
      if (IsPartOfWorkflow)
      {
        AddDatasourceResultToWorkflow(result);
      }

      handleCarryOverColumnAdditionForResultForAllMappings(result);
      
      addDatasourceResultEvents(result);
    }

    /// <summary>
    /// Passes forceRemove true, so the linked copy is removed even if the result is still visible
    /// in the parent workflow.
    /// </summary>
    private void handleDatasourceResultRemoved(IDatasourceResult result)
    {
      if (IsPartOfWorkflow)
      {
        RemoveDatasourceResultFromWorkflow(result, true);
      }

      removeDatasourceResultEvents(result);
    }

    /// <summary>
    /// Visibility decides the outcome. Visible results are linked; others go through the non-forced
    /// overload, which removes only when IsVisibleInParentWorkflow is false.
    /// </summary>
    private void datasourceResult_PublishedStateChanged(object sender, ObjectChangedEventArgs<ResultPublishedState> e)
    {
      var datasourceResult = (IDatasourceResult)sender;
      if (datasourceResult.IsVisibleInParentWorkflow)
      {
        AddDatasourceResultToWorkflow(datasourceResult);
      }
      else
      {
        RemoveDatasourceResultFromWorkflow(datasourceResult);
      }
    }

    private void datasourceResult_ResultObjectChanged(object sender, EventArgs e)
    {
      addAuditForResultObject(sender as IResult);
    }

    /// <summary>
    /// A hidden result is unlinked only when each dependent parameter's executable is null, outside
    /// any workflow, or in this workflow. Example: with two dependents, one unresolved and one in
    /// this workflow, All is true and the result is removed. If one dependent sits in another
    /// workflow, All stops there with false and the linked copy stays.
    /// </summary>
    private void dependentDatasourceParametersChanged(object sender, EventArgs e)
    {
      var datasourceResult = (IDatasourceResult) sender;
      if (datasourceResult.IsVisibleInParentWorkflow)
      {
        AddDatasourceResultToWorkflow(datasourceResult);
      }
      else
      {
        var workflowStates = from parameterId in datasourceResult.DependentParameters
                             select parameterId.GetExecutable();

        // The query is lazy, so GetExecutable runs here, once per dependent parameter, until All
        // meets the first false.
        bool allWorkflowStatesCloseWithBubblingEnabled = workflowStates.All(executable => executable == null || !executable.IsPartOfWorkflow || executable.Workflow == Workflow);

        if (allWorkflowStatesCloseWithBubblingEnabled)
        {
          RemoveDatasourceResultFromWorkflow(datasourceResult);  
        }
      } 
    }
    #endregion DatasourceResults

    #region ParameterGroups

    /// <summary>
    /// Runs before the group joins the collection. There is no IsPartOfWorkflow check here, so the
    /// gating is left to AddParameterToWorkflow.
    /// </summary>
    private void parameterGroups_Adding(object sender, ItemEventArgs<ParameterGroup> e)
    {
      foreach (IParameter parameter in e.Item)
      {
        AddParameterToWorkflow(parameter);
      }
    }

    /// <summary>
    /// Group events are attached only after the group is in the collection.
    /// </summary>
    private void parameterGroups_Added(object sender, ItemEventArgs<ParameterGroup> e)
    {
      addParameterGroupEvents(e.Item);
    }

    /// <summary>
    /// Detaches first, then unlinks each parameter from the workflow while the group is still
    /// present.
    /// </summary>
    private void parameterGroups_Removing(object sender, ItemEventArgs<ParameterGroup> e)
    {
      removeParameterGroupEvents(e.Item);

      if (IsPartOfWorkflow)
      {
        foreach (IParameter parameter in e.Item)
        {
          RemoveParameterFromWorkflow(parameter);
        }
      }
    }

    /// <summary>
    /// Calls removeParameterGroupEvents a second time, after the group has left the collection.
    /// </summary>
    private void parameterGroups_Removed(object sender, ItemEventArgs<ParameterGroup> e)
    {
      removeParameterGroupEvents(e.Item);
    }

    /// <summary>
    /// The old group is detached and its parameters unlinked before the new group's parameters are
    /// linked; the new group's events are attached last. The unlinking here does not check
    /// IsPartOfWorkflow.
    /// </summary>
    private void parameterGroups_Replaced(object sender, ItemReplacedEventArgs<ParameterGroup> e)
    {
      removeParameterGroupEvents(e.OldItem);

      foreach (IParameter parameter in e.OldItem)
      {
        RemoveParameterFromWorkflow(parameter);
      }

      foreach (IParameter parameter in e.NewItem)
      {
        AddParameterToWorkflow(parameter);
      }

      addParameterGroupEvents(e.NewItem);
    }

    /// <summary>
    /// Each group is cleared while this object's group handlers are still attached, so clearing
    /// handling inside the group runs before removeParameterGroupEvents detaches it. The cast to
    /// IList&lt;ParameterGroup&gt; throws if sender is another type.
    /// </summary>
    private void parameterGroups_Clearing(object sender, EventArgs e)
    {
      foreach (ParameterGroup parameterGroup in (IList<ParameterGroup>) sender)
      {
        parameterGroup.Clear();
        removeParameterGroupEvents(parameterGroup);
      }
    }

    /// <summary>
    /// Handlers are attached first, then the parameter is linked when the executable is in a
    /// workflow.
    /// </summary>
    private void parameterGroup_Added(object sender, ItemEventArgs<IParameter> e)
    {
      addParameterEvents(e.Item);

      if (IsPartOfWorkflow)
      {
        AddParameterToWorkflow(e.Item);
      }
    }

    private void parameterGroup_Removed(object sender, ItemEventArgs<IParameter> e)
    {
      removeParameterEvents(e.Item);
    }

    /// <summary>
    /// Unlinks before the parameter leaves the group; parameterGroup_Removed later detaches its
    /// events.
    /// </summary>
    private void parameterGroup_Removing(object sender, ItemEventArgs<IParameter> e)
    {
      if (IsPartOfWorkflow)
      {
        RemoveParameterFromWorkflow(e.Item);
      }
    }

    private void parameterGroup_Replaced(object sender, ItemReplacedEventArgs<IParameter> e)
    {
      if (e.OldItem != null)
      {
        removeParameterEvents(e.OldItem);
      }

      if (e.NewItem != null)
      {
        addParameterEvents(e.NewItem);
      }

      // e.NewItem may be null, so it is linked to the workflow only when present.
      if (IsPartOfWorkflow && e.NewItem != null)
      {
        AddParameterToWorkflow(e.NewItem);
      }
    }

    /// <summary>
    /// Unlinks the outgoing parameter before the replacement and skips a null OldItem. The incoming
    /// parameter is linked in parameterGroup_Replaced.
    /// </summary>
    private void parameterGroup_Replacing(object sender, ItemReplacedEventArgs<IParameter> e)
    {
      if (IsPartOfWorkflow && e.OldItem != null)
      {
        RemoveParameterFromWorkflow(e.OldItem);
      }
    }

    /// <summary>
    /// Unlinks without checking IsPartOfWorkflow, then detaches. It runs before the group is
    /// emptied, so every parameter can still be enumerated.
    /// </summary>
    private void parameterGroup_Clearing(object sender, EventArgs e)
    {
      foreach (IParameter parameter in (ParameterGroup) sender)
      {
        RemoveParameterFromWorkflow(parameter);
        removeParameterEvents(parameter);
      }
    }

    /// <summary>
    /// Must stay the mirror of removeParameterEvents, because a C# event subscribed twice calls the
    /// handler twice.
    /// </summary>
    private void addParameterEvents(IParameter parameter)
    {
      parameter.InputObjectChanged += parameter_InputObjectChanged;
      parameter.InputObjectChanging += parameter_InputObjectChanging;
      parameter.PromoteWhenInternalChanged += parameter_PromoteWhenInternalChanged;
    }

    private void removeParameterEvents(IParameter parameter)
    {
      parameter.InputObjectChanged -= parameter_InputObjectChanged;
      parameter.InputObjectChanging -= parameter_InputObjectChanging;
      parameter.PromoteWhenInternalChanged -= parameter_PromoteWhenInternalChanged;
    }

    /// <summary>
    /// Only affects parameters mapped to an internal source while in a workflow. A datasource
    /// parameter is kept in step with PromoteWhenInternal: its linked copy is removed when
    /// promotion is off and created through DataService when promotion is on. Example:
    /// PromoteWhenInternal false while the workflow holds the id leads to removal. Other parameters
    /// go through handleChangeInWorkflowParameter.
    /// </summary>
    private void parameter_PromoteWhenInternalChanged(object sender, EventArgs e)
    {
      if (IsPartOfWorkflow)
      {
        var parameter = (IParameter)sender;
        if (parameter.IsMappedToInternalSource)
        {
          if (parameter is IDatasourceParameter)
          {
            IDatasourceParameter datasourceParameter = parameter as IDatasourceParameter;
            if (Workflow.DatasourceParameters.Contains(datasourceParameter.DatasourceParameterId) && !datasourceParameter.PromoteWhenInternal)
            {
              int index = this.Workflow.DatasourceParameters.IndexOf(datasourceParameter.DatasourceParameterId);
              if (index != -1)
              {
                Workflow.DatasourceParameters.Remove(Workflow.DatasourceParameters[index]);
              }
            }
            else if (!this.Workflow.DatasourceParameters.Contains(datasourceParameter.DatasourceParameterId) && datasourceParameter.PromoteWhenInternal)
            {
              // The linked copy is created for the workflow's Id and added directly. Unlike
              // AddDatasourceParameterToWorkflow, this step makes no call for the workflow's own
              // parent.
              var newDatasourceParameter = ServiceManager.DataService.CreateLinkedDatasourceParameter(datasourceParameter, this.Workflow.Id);
              this.Workflow.DatasourceParameters.Add(newDatasourceParameter);
            }
          }
          else
          {
            handleChangeInWorkflowParameter(parameter);  
          }
        }
      }
    }

    /// <summary>
    /// Looks the parameter up by ParameterId.Id across the workflow's parameter groups and stops at
    /// the first match. If found, it is removed when it is internal and not promoted, or when its
    /// mapped result comes from this workflow or a descendant of it. If absent and unmapped, it is
    /// added when it is not internal or is promoted. An absent parameter that has a mapped result
    /// is left alone.
    /// </summary>
    private void handleChangeInWorkflowParameter(IParameter parameter)
    {
      bool foundChildOfWorkflow = false;
      foreach (ParameterGroup parameterGroup in this.Workflow.ParameterGroups)
      {
        if (parameterGroup.Any(testParameter => Equals(testParameter.ParameterId.Id, parameter.ParameterId.Id)))
        {
          foundChildOfWorkflow = true;
        }
        if (foundChildOfWorkflow) break;
      }

      // The null-conditional call gives a null source for an unmapped parameter, which fails the
      // second removal test.
      IExecutable sourceExecutable = parameter.MappedResultId?.GetExecutable();
      if (foundChildOfWorkflow)
      {
        if ((parameter.IsMappedToInternalSource && !parameter.PromoteWhenInternal) ||
          (sourceExecutable != null && sourceExecutable.IsPartOfWorkflow && (this.Workflow == sourceExecutable.Workflow || sourceExecutable.IsDescendentOf(this.Workflow))))
        {
          RemoveParameterFromWorkflow(parameter);
        }
      }
      else if (!foundChildOfWorkflow && parameter.MappedResultId == null)
      {
        if (!parameter.IsMappedToInternalSource || parameter.PromoteWhenInternal)
        {
          AddParameterToWorkflow(parameter);
        }
      }
    }

    /// <summary>
    /// Presence decides the outcome, not the result's state. A result already found by ResultId.Id
    /// in any workflow result group is removed with false as the second argument; otherwise it is
    /// added.
    /// </summary>
    private void handleChangeInWorkflowResult(IResult result)
    {
      bool foundChildOfWorkflow = false;
      foreach (ResultGroup resultGroup in this.Workflow.ResultGroups)
      {
        if (resultGroup.Any(testResult => Equals(testResult.ResultId.Id, result.ResultId.Id)))
        {
          foundChildOfWorkflow = true;
        }
        if (foundChildOfWorkflow) break;
      }

      if (foundChildOfWorkflow)
      {
        RemoveResultFromWorkflow(result, false);
      }
      else
      {
        AddResultToWorkflow(result);
      }
    }

    /// <summary>
    /// Retracts the old input's source before the input changes. The tests run in order: an IResult
    /// with an executable, then an IResultId that resolves to one, then any IObject, which gives
    /// its own identifier. The first match wins, and other inputs are ignored.
    /// </summary>
    private void parameter_InputObjectChanging(object sender, ItemReplacedEventArgs<object> e)
    {
      if (((e.OldItem as IResult)?.Executable) != null)
      {
        RemoveSource(((IResult)e.OldItem).Executable.GetObjectIdentifier());
      }
      else if ((e.OldItem as IResultId)?.GetExecutable() != null)
      {
        RemoveSource((e.OldItem as IResultId).GetExecutable().GetObjectIdentifier());
      }
      else if (e.OldItem is IObject)
      {
        RemoveSource((e.OldItem as IObject).GetObjectIdentifier());
      }
    }

    /// <summary>
    /// The checks run in a different order than in the Changing handler: IObject first, then
    /// IResult, then IResultId. Status goes OutOfDate on every change, even when no source was
    /// added, and the parameter's workflow linking is then re-evaluated.
    /// </summary>
    private void parameter_InputObjectChanged(object sender, ItemReplacedEventArgs<object> e)
    {
      var masterId = e.NewItem as IObject;
      if (masterId != null)
      {
        AddSource(masterId.GetObjectIdentifier());
      }
      else if ((e.NewItem as IResult)?.Executable != null)
      {
        AddSource(((IResult)e.NewItem).Executable.GetObjectIdentifier());
      }
      else if ((e.NewItem as IResultId)?.GetExecutable() != null)
      {
        AddSource((e.NewItem as IResultId).GetExecutable().GetObjectIdentifier());
      }

      Status = ObjectStatusType.OutOfDate;

      if (IsPartOfWorkflow)
      {
        handleChangeInWorkflowParameter(sender as IParameter);
      }
    }

    #endregion ParameterGroups

    #region ResultGroups

    /// <summary>
    /// Does nothing. A new group's results are linked in resultGroups_Added, once the group is in
    /// the collection.
    /// </summary>
    private static void resultGroups_Adding(object sender, ItemEventArgs<ResultGroup> e)
    {
    }

    /// <summary>
    /// Links the results before attaching group events; addResultGroupEvents also attaches events
    /// for every result already in the group.
    /// </summary>
    private void resultGroups_Added(object sender, ItemEventArgs<ResultGroup> e)
    {
      foreach (IResult result in e.Item)
      {
        AddResultToWorkflow(result);
      }

      addResultGroupEvents(e.Item);
    }

    /// <summary>
    /// Force-unlinks each result before the group leaves; events are detached in
    /// resultGroups_Removed.
    /// </summary>
    private void resultGroups_Removing(object sender, ItemEventArgs<ResultGroup> e)
    {
      foreach (IResult result in e.Item)
      {
        RemoveResultFromWorkflow(result, true);
      }
    }

    private void resultGroups_Removed(object sender, ItemEventArgs<ResultGroup> e)
    {
      removeResultGroupEvents(e.Item);
    }

    /// <summary>
    /// The new group is attached before the old one is detached. The old results were already
    /// unlinked in resultGroups_Replacing, and the new group's results are linked here.
    /// </summary>
    private void resultGroups_Replaced(object sender, ItemReplacedEventArgs<ResultGroup> e)
    {
      addResultGroupEvents(e.NewItem);
      removeResultGroupEvents(e.OldItem);

      foreach (IResult result in e.NewItem)
      {
        AddResultToWorkflow(result);
      }
    }

    private void resultGroups_Replacing(object sender, ItemReplacedEventArgs<ResultGroup> e)
    {
      foreach (IResult result in e.OldItem)
      {
        RemoveResultFromWorkflow(result, true);
      }
    }

    /// <summary>
    /// Clear runs while resultGroup_Clearing is still attached by addResultGroupEvents, so a
    /// Clearing raised by it force-unlinks and detaches each result before the group's own handlers
    /// are removed. The cast to IList&lt;ResultGroup&gt; throws if sender is another type.
    /// </summary>
    private void resultGroups_Clearing(object sender, EventArgs e)
    {
      foreach (ResultGroup resultGroup in (IList<ResultGroup>) sender)
      {
        resultGroup.Clear();
        removeResultGroupEvents(resultGroup);
      }
    }

    /// <summary>
    /// Attaches first, then links the result when the executable is in a workflow.
    /// </summary>
    private void resultGroup_Added(object sender, ItemEventArgs<IResult> e)
    {
      addResultEvents(e.Item);
      if (IsPartOfWorkflow)
      {
        AddResultToWorkflow(e.Item);
      }
    }

    /// <summary>
    /// Force-unlinks before the result leaves the group.
    /// </summary>
    private void resultGroup_Removing(object sender, ItemEventArgs<IResult> e)
    {
      if (IsPartOfWorkflow)
      {
        RemoveResultFromWorkflow(e.Item, true);
      }
    }

    private void resultGroup_Removed(object sender, ItemEventArgs<IResult> e)
    {
      removeResultEvents(e.Item);
    }

    /// <summary>
    /// Handlers are swapped with null checks. AddResultToWorkflow receives NewItem whenever the
    /// executable is in a workflow.
    /// </summary>
    private void resultGroup_Replaced(object sender, ItemReplacedEventArgs<IResult> e)
    {
      if (e.OldItem != null)
      {
        removeResultEvents(e.OldItem);
      }

      if (e.NewItem != null)
      {
        addResultEvents(e.NewItem);
      }

      if (IsPartOfWorkflow)
      {
        AddResultToWorkflow(e.NewItem);
      }
    }

    /// <summary>
    /// Force-unlinks the outgoing result; the incoming one is linked in resultGroup_Replaced.
    /// </summary>
    private void resultGroup_Replacing(object sender, ItemReplacedEventArgs<IResult> e)
    {
      if (IsPartOfWorkflow)
      {
        RemoveResultFromWorkflow(e.OldItem, true);
      }
    }

    /// <summary>
    /// Force-unlinks and detaches every result while the group still holds it; no IsPartOfWorkflow
    /// check is made here.
    /// </summary>
    private void resultGroup_Clearing(object sender, EventArgs e)
    {
      foreach (IResult result in (ResultGroup) sender)
      {
        RemoveResultFromWorkflow(result, true);
        removeResultEvents(result);
      }
    }

    /// <summary>
    /// Mirror of removeResultEvents; both must list the same three events.
    /// </summary>
    private void addResultEvents(IResult result)
    {
      result.ResultObjectChanged += result_ResultObjectChanged;
      result.PublishedStateChanged += result_PublishedStateChanged;
      result.DependentParametersChanged += result_DependentParametersChanged;
    }

    private void removeResultEvents(IResult result)
    {
      result.ResultObjectChanged -= result_ResultObjectChanged;
      result.PublishedStateChanged -= result_PublishedStateChanged;
      result.DependentParametersChanged -= result_DependentParametersChanged;
    }

    private void result_ResultObjectChanged(object sender, EventArgs e)
    {
      addAuditForResultObject(sender as IResult);
    }

    /// <summary>
    /// Both this handler and result_PublishedStateChanged defer to handleChangeInWorkflowResult,
    /// and only inside a workflow.
    /// </summary>
    private void result_DependentParametersChanged(object sender, EventArgs e)
    {
      if (IsPartOfWorkflow)
      {
        handleChangeInWorkflowResult(sender as IResult);
      }
    }

    private void result_PublishedStateChanged(object sender, ObjectChangedEventArgs<ResultPublishedState> e)
    {
      if (IsPartOfWorkflow)
      {
        handleChangeInWorkflowResult(sender as IResult);
      }
    }
    
    /// <summary>
    /// Linked results are skipped. An entry naming this executable's Id and FullName is added only
    /// when the result object is an IObject whose Parent is this executable's ResultFolder.
    /// Anything else, including a null result object, gets no entry.
    /// </summary>
    private void addAuditForResultObject(IResult result)
    {
      if (!result.IsLinkedResult)
      {
        var resultObject = result.ResultObject as IObject;
        if (resultObject != null && resultObject.Parent == ResultFolder)
        {
          var auditEntry = new CreationAuditEntry(Id, FullName);
          resultObject.AddAuditEntry(auditEntry);
        }
      }
    }

    /// <summary>
    /// Besides the six group events, each result already in the group gets its handlers, so a group
    /// filled before attachment is fully wired.
    /// </summary>
    private void addResultGroupEvents(ResultGroup resultGroup)
    {
      resultGroup.Added += resultGroup_Added;
      resultGroup.Removing += resultGroup_Removing;
      resultGroup.Removed += resultGroup_Removed;
      resultGroup.Replacing += resultGroup_Replacing;
      resultGroup.Replaced += resultGroup_Replaced;
      resultGroup.Clearing += resultGroup_Clearing;

      foreach (IResult result in resultGroup)
      {
        addResultEvents(result);
      }
    }

    /// <summary>
    /// Detaches the same six events and each contained result, mirroring addResultGroupEvents.
    /// </summary>
    private void removeResultGroupEvents(ResultGroup resultGroup)
    {
      resultGroup.Added -= resultGroup_Added;
      resultGroup.Removing -= resultGroup_Removing;
      resultGroup.Removed -= resultGroup_Removed;
      resultGroup.Replacing -= resultGroup_Replacing;
      resultGroup.Replaced -= resultGroup_Replaced;
      resultGroup.Clearing -= resultGroup_Clearing;

      foreach (IResult result in resultGroup)
      {
        removeResultEvents(result);
      }
    }

    #endregion ResultGroups

    /// <summary>
    /// Links only while in a workflow with non-null DependentParameters, and only results with no
    /// dependents or that are visible in the parent workflow. A result whose DatasourceResultId is
    /// already present is skipped, so repeated calls add no duplicates. Example: result R in
    /// workflow W1, which is nested in W2, yields linked R1 in W1; W1 then links R1 as R2 in W2.
    /// </summary>
    protected void AddDatasourceResultToWorkflow(IDatasourceResult datasourceResult)
    {
      if (IsPartOfWorkflow && datasourceResult.DependentParameters != null)
      {
        if (datasourceResult.DependentParameters.Count == 0 || datasourceResult.IsVisibleInParentWorkflow)
        {
          if (!this.Workflow.DatasourceResults.Contains(datasourceResult.DatasourceResultId))
          {
            var newDatasourceResult = ServiceManager.DataService.CreateLinkedDatasourceResult(datasourceResult, this.Workflow.Id);
            this.Workflow.DatasourceResults.Add(newDatasourceResult);
            // The cast through object to ExecutableBase throws InvalidCastException if the
            // workflow is not an ExecutableBase.
            if (this.Workflow.Workflow != null)
            {
              ((ExecutableBase)(object) this.Workflow).AddDatasourceResultToWorkflow(newDatasourceResult);
            }
          }
        }
      }
    }

    /// <summary>
    /// Non-forced: removal happens only when the result is no longer visible in the parent
    /// workflow.
    /// </summary>
    protected void RemoveDatasourceResultFromWorkflow(IDatasourceResult datasourceResult)
    {
      RemoveDatasourceResultFromWorkflow(datasourceResult, false);
    }

    /// <summary>
    /// Nothing happens unless this level's workflow holds the result's id, so the climb stops at
    /// the first level without a link. The original result, not this level's linked copy, is passed
    /// upward, so the parent looks for the same DatasourceResultId.
    /// </summary>
    protected void RemoveDatasourceResultFromWorkflow(IDatasourceResult datasourceResult, bool forceRemove)
    {
      if (IsPartOfWorkflow && this.Workflow.DatasourceResults.Contains(datasourceResult.DatasourceResultId))
      {
        if (forceRemove || !datasourceResult.IsVisibleInParentWorkflow)
        {
          var index = this.Workflow.DatasourceResults.IndexOf(datasourceResult.DatasourceResultId);
          if (index != -1)
          {
            this.Workflow.DatasourceResults.Remove(this.Workflow.DatasourceResults[index]);
          }
          if (this.Workflow.Workflow != null)
          {
            ((ExecutableBase)(object) this.Workflow).RemoveDatasourceResultFromWorkflow(datasourceResult, forceRemove);  
          }   
        }
      }
    }

    /// <summary>
    /// Guards: in a workflow, linking allowed for this parameter, and not deleting. Only a
    /// parameter with no mapped result that is not already in the workflow is linked, and an
    /// internally mapped one also needs PromoteWhenInternal. The linked copy is then offered to the
    /// parent workflow, climbing as AddDatasourceResultToWorkflow does.
    /// </summary>
    protected void AddDatasourceParameterToWorkflow(IDatasourceParameter datasourceParameter)
    {
      if (IsPartOfWorkflow && doesWorkflowAllowLinkedParameters(datasourceParameter) && !IsDeleting)
      {
        var mapping = datasourceParameter.DatasourceMapping;
        if (mapping?.MappedDatasourceResultId == null && !this.Workflow.DatasourceParameters.Contains(datasourceParameter.DatasourceParameterId))
        {
          bool doWeMap = true;
          if (mapping?.MappedDatasourceResultId == null && datasourceParameter.IsMappedToInternalSource && !datasourceParameter.PromoteWhenInternal)
          {
            doWeMap = false;
          }

          if (doWeMap)
          {
            var newDatasourceParameter = ServiceManager.DataService.CreateLinkedDatasourceParameter(datasourceParameter, this.Workflow.Id);
            this.Workflow.DatasourceParameters.Add(newDatasourceParameter);
            if (this.Workflow.Workflow != null)
            {
              ((ExecutableBase)(object)this.Workflow).AddDatasourceParameterToWorkflow(newDatasourceParameter);
            }  
          }
        }
      }
    }

    /// <summary>
    /// Removes this level's entry if one is present, then continues to the parent workflow whenever
    /// there is one, passing the original parameter even when this level held no entry.
    /// </summary>
    protected void RemoveDatasourceParameterFromWorkflow(IDatasourceParameter datasourceParameter)
    {
      if (IsPartOfWorkflow)
      {
        if (this.Workflow.DatasourceParameters.Contains(datasourceParameter.DatasourceParameterId))
        {
          var index = this.Workflow.DatasourceParameters.IndexOf(datasourceParameter.DatasourceParameterId);
          if (index != -1)
          {
            this.Workflow.DatasourceParameters.Remove(this.Workflow.DatasourceParameters[index]);  
          }
        }

        if (this.Workflow.Workflow != null)
        {
          ((ExecutableBase)(object)this.Workflow).RemoveDatasourceParameterFromWorkflow(datasourceParameter);
        }
      }
    }

    /// <summary>
    /// PromoteWhenInternal alone is enough to link, even where the workflow disallows linked
    /// parameters. The target group comes from findProperParameterGroup with true as its second
    /// argument. A WorkflowParameter wrapper is added only when that group has no parameter with
    /// the same ParameterId.Id. No call is made for the workflow's parent here.
    /// </summary>
    protected void AddParameterToWorkflow(IParameter parameter)
    {
      if ((doesWorkflowAllowLinkedParameters(parameter) && !parameter.IsMappedToInternalSource) || parameter.PromoteWhenInternal)
      {
        ParameterGroup parameterGroup = findProperParameterGroup(parameter, true, this.Workflow);

        if (parameterGroup != null && !parameterGroup.Any(t => t.ParameterId.Id == parameter.ParameterId.Id))
        {
          var newParameter = new Galrilin.Phoenix.Core.Workflow.WorkflowParameter(parameter, this.Workflow.Id);
          parameterGroup.Add(newParameter);
        }
      }
    }

    /// <summary>
    /// True when the executable is in a workflow that allows linked parameters outright, or in one
    /// implementing ISelectiveLinkedParameterSupport whose IncludeParameter accepts this parameter.
    /// Because of short-circuiting, IncludeParameter is consulted only when AllowLinkedParameters
    /// is false.
    /// </summary>
    private bool doesWorkflowAllowLinkedParameters(IParameter parameter)
    {
      return IsPartOfWorkflow && 
        (this.Workflow.AllowLinkedParameters || (!this.Workflow.AllowLinkedParameters && this.Workflow is ISelectiveLinkedParameterSupport && ((ISelectiveLinkedParameterSupport) this.Workflow).IncludeParameter(parameter)));
    }
  }
}
