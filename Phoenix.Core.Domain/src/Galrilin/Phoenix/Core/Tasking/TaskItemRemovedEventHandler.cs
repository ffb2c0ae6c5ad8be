/*
 * Handler signature named for task-item removals, sharing TaskItemEventArgs with the addition
 * handler.
 */
namespace Galrilin.Phoenix.Core.Tasking
{
	public delegate void TaskItemRemovedEventHandler(object sender, TaskItemEventArgs e);
}
