/*
 * Declares a named action collection with enabled and visible flags, each paired with a change
 * event.
 */
using System;

namespace Galrilin.Phoenix.Core.Eventing
{
	#region IContext
	public interface IContext
	{
		string Name { get; }
		ActionCollection Actions { get; }
		bool Enabled { get; set; }
		bool Visible { get; set; }
		event EventHandler EnabledChanged;
		event EventHandler VisibleChanged;
	}
	#endregion
}
