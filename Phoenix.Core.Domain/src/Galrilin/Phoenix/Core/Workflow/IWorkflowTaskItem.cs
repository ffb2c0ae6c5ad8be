/*
 * Task item that exposes an executable's own ITaskItem.
 */
using Galrilin.Phoenix.Core.Tasking;

namespace Galrilin.Phoenix.Core.Workflow
{
  public interface IWorkflowTaskItem : ITaskItem
  {
    ITaskItem ExecutableTaskItem { get; }
  }
}
