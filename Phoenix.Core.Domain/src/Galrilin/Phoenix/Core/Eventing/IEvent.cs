/*
 * Declares a named event that holds a handler collection and is fired by FireEvent with a sender
 * and arguments.
 */
using System;

namespace Galrilin.Phoenix.Core.Eventing
{
	#region IEvent
	public interface IEvent
	{
		string Name { get; }
		void FireEvent( object sender, EventArgs args );
		EventHandlerCollection EventHandlers { get; }
	}
	#endregion
}
