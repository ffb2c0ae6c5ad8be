/*
 * Workflow-level parameter that points to the executable's parameter, to the child parameter and
 * to the step that owns it.
 */
#region

using Galrilin.Phoenix.Core.Objects.Executable;

#endregion

namespace Galrilin.Phoenix.Core.Workflow
{
  public interface IWorkflowParameter : IParameter, IExecutableComponentIdProvider
  {
    IParameter ExecutableParameter { get; }
    IParameter ChildParameter { get; }
    IExecutable ChildParameterOwner { get; }
  }
}
