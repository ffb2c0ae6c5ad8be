/*
 * Workflow step that joins several executables. Evaluate yields an IMergePointResult holding one
 * insertion definition. Definitions are created per executable, then included, or removed by
 * executable. MergePointType separates execution merging from source selection, and InsertionType
 * separates parameter from prerequisite insertion; both enums start with NotSet, which is their
 * default.
 */
#region

using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Auditing;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Tasking;

#endregion

namespace Galrilin.Phoenix.Core.Workflow.Merge
{
  public interface IMergePoint
    : IExecutable,
      IHelpInfoProvider,
      ITaskListProvider,
      IDiagrammableObject,
      IDiagramInformationProvider
  {
    IMergePointResult Evaluate();
    bool RequiresAllExecutablesToComplete { get; }
    MergePointType MergePointType { get; }
    MergePointInsertionType InsertionType { get; }
    IMergeInsertionDefinition CreateDefinition(IExecutable executable);
    void IncludeMergeDefinition(IMergeInsertionDefinition definition);
    void RemoveMergeDefinition(IExecutable executable);
  }

  public enum MergePointType
  {
    NotSet,
    ExecutionMerge,
    SourceSelection
  }

  public enum MergePointInsertionType
  {
    NotSet,
    Parameter,
    Prerequisite
  }
}
