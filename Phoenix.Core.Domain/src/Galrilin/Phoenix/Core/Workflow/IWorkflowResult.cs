/*
 * Result counterpart of IWorkflowParameter: it exposes the executable's result, the child result
 * and the step that owns it.
 */
#region

using Galrilin.Phoenix.Core.Objects.Executable;

#endregion

namespace Galrilin.Phoenix.Core.Workflow
{
  public interface IWorkflowResult : IResult, IExecutableComponentIdProvider
  {
    IResult ExecutableResult { get; }
    IResult ChildResult { get; }
    IExecutable ChildResultOwner { get; }
  }
}
