/*
 * One branch of a decision point. It has a ResourceString Caption, the IExecutable it leads to, an
 * untyped Label, and an IsDefault flag that can only be read.
 */
#region

using Galrilin.Phoenix.Core.Objects;
using Galrilin.Phoenix.Core.Objects.Executable;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Workflow.Decision
{
  public interface IDecisionPointBranch : IModifiable
  {
    ResourceString Caption { get; set; }
    IExecutable Executable { get; set; }
    object Label { get; set; }
    bool IsDefault { get; }
  }
}
