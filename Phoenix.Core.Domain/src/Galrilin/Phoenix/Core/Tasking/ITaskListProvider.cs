/*
 * Declares one source that returns a TaskItemCollection on request.
 */
using Galrilin.Phoenix.Core.Extensions;

namespace Galrilin.Phoenix.Core.Tasking
{
    public interface ITaskListProvider
    {
        TaskItemCollection GetTaskItems();
    }
}
