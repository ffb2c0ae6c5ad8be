/*
 * Workflow step that chooses among branches, each pointing to an IExecutable. Evaluate returns an
 * IDecisionPointResult carrying a list of ResultBranches. The CreateBranch overloads build
 * branches with or without a target and label, and CreateDefaultBranch builds the default one.
 */
#region

using System.Collections.Generic;
using Galrilin.Phoenix.Core.Diagramming;
using Galrilin.Phoenix.Core.Help;
using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Tasking;

#endregion

namespace Galrilin.Phoenix.Core.Workflow.Decision
{
  public interface IDecisionPoint : IExecutable, IHelpInfoProvider, ITaskListProvider, IDiagrammableObject, IDiagramInformationProvider
  {
    IList<IDecisionPointBranch> Branches { get; }
    IDecisionPointResult Evaluate();
    IDecisionPointBranch CreateBranch();
    IDecisionPointBranch CreateBranch(IExecutable executable);
    IDecisionPointBranch CreateBranch(IExecutable executable, object label);
    IDecisionPointBranch CreateDefaultBranch();
    IDecisionPointBranch CreateDefaultBranch(IExecutable executable);
  }
}
