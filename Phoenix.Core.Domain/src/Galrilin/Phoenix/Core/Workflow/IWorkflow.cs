/*
 * Contract for a workflow: an executable that holds other executables as steps. It can run them
 * all, one step at a time, from a start step, or between a start and an end step. Steps are added,
 * removed or moved between workflows, and AddExecutable can auto-resolve sources and remap
 * parameters. DetermineExecutionPath splits the steps into IWorkflowThread objects linked by their
 * required threads, and step events report additions, removals and execution.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Tasking;

#endregion

namespace Galrilin.Phoenix.Core.Workflow
{
  public interface IWorkflow
    : IExecutable,
      IHelpInfoProvider,
      ITaskListProvider,
      IDiagrammableObject,
      IDiagramInformationProvider,
      ISuspendableOperation,
      IVirtualResultProvider
  {
    void EvaluateStatus();
    ExecutionResult ExecuteStep(IExecutable executable);
    ExecutionResult Execute(IExecutable startingExecutable);
    ExecutionResult Execute(IExecutable startingExecutable, IExecutable endingExecutable);
    void ClearStepResults(ObjectIdentifierCollection stepIdsToClear);
    DiagramInformation WorkflowDiagramInformation { get; }
    WorkflowInputDiagramObject ExternalSourcesDiagramObject { get; }
    Point NextObjectCreationPosition { get; set; }
    bool AddExecutable(IExecutable executable);
    bool AddExecutable(IExecutable executable, bool autoResolveSources);
    /// <summary>
    /// Keyed by IResult, each entry lists the IParameter objects tied to that result.
    /// </summary>
    bool AddExecutable(IExecutable executable, Dictionary<IResult, List<IParameter>> parametersToRemap);
    bool AddExecutable(IExecutable executable, bool autoResolveSources, Dictionary<IResult, List<IParameter>> parametersToRemap);
    bool RemoveExecutable(IExecutable executable);
    bool MoveExecutable(IExecutable executable, IWorkflow newWorkflow);
    IExecutable[] GetInitialSteps();
    IExecutable[] Steps { get; }
    Guid[] StepIds { get; }
    bool AllowStepListChanges { get; }
    bool TreatAsSingleStep { get; }
    bool AllowLinkedParameters { get; }
    bool AreStepsHidden { get; }
    bool WorkflowValidation { get; }
    /// <summary>
    /// Builds a new workflow from only the given steps; params accepts any number of steps,
    /// including none.
    /// </summary>
    IWorkflow CreatePartialTemplate(params IExecutable[] steps);
    IList<IWorkflowThread> DetermineExecutionPath();
    /// <summary>
    /// The parameterless overload takes neither a starting step nor the processToEnd flag.
    /// </summary>
    IList<IWorkflowThread> DetermineExecutionPath(IExecutable startingExecutable, Boolean processToEnd);
    /// <summary>
    /// Each of Connect and Disconnect has a matching Can property; processSubWorkflows chooses
    /// whether nested workflows are included as well.
    /// </summary>
    void ConnectExternalSourcesIntoPassthroughs(bool processSubWorkflows);
    bool CanConnectExternalSources { get; }
    void DisconnectExternalSourcesIntoPassthroughs(bool processSubWorkflows);
    bool CanDisconnectExternalSources { get; }
    /// <summary>
    /// Validation results from the last check, grouped by the executable they belong to.
    /// </summary>
    Dictionary<IExecutable, List<ValidationResult>> LastValidationResultsByExecutables { get; }
    void ClearStaleParameters();
    event ExecutableEventHandler StepAdded;
    event ExecutableEventHandler StepRemoved;
    /// <summary>
    /// Unlike StepAdded, StepRemoved and ExecutedStep, this event uses a cancelable handler.
    /// </summary>
    event CancelExecutableEventHandler ExecutingStep;
    event ExecutableEventHandler ExecutedStep;
    /// <summary>
    /// NameHandler maps an IResult to a name string.
    /// </summary>
    NameHandler VirtualNameHandler { get; set; }
    bool AllowGroupByResultsExecutables { get; set; }
    bool ShowNlmeStatusWindow { get; set; }
  }
}
