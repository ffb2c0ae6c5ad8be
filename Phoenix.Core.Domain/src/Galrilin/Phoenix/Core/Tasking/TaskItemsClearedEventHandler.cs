/*
 * Handler signature named for clearing task items; it carries only plain EventArgs.
 */
using System;

namespace Galrilin.Phoenix.Core.Tasking
{
	public delegate void TaskItemsClearedEventHandler(object sender, EventArgs e);
}
