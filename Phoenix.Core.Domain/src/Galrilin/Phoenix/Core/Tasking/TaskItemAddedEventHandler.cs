/*
 * Handler signature named for task-item additions; its event data is a TaskItemEventArgs.
 */
namespace Galrilin.Phoenix.Core.Tasking
{
	public delegate void TaskItemAddedEventHandler(object sender, TaskItemEventArgs e);
}
