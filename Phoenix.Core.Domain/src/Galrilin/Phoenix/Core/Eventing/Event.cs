/*
 * Names an event and keeps an ordered list of plain event handlers; firing calls each stored
 * handler in list order with the given sender and arguments.
 */
using System;


namespace Galrilin.Phoenix.Core.Eventing
{
	public class Event : IEvent
	{
		#region Private Member Variables


		private string name;
		private EventHandlerCollection eventHandlers;


		#endregion Private Member Variables


		#region Construction


		/// <summary>
		/// Constructor.
		/// </summary>
		public Event(string name)
		{
			this.name = name;
			eventHandlers = new EventHandlerCollection();
		}


		#endregion Construction


		#region Properties


		public string Name
		{
			get { return name; }
		}


		public EventHandlerCollection EventHandlers
		{
			get { return eventHandlers; }
		}


		#endregion Properties
		

		#region Public Methods
		

		public void FireEvent(object sender, EventArgs args)
		{
			// A handler that throws ends the loop, so the handlers after it are skipped.
			foreach (EventHandler eventHandler in eventHandlers)
				eventHandler(sender, args);
		}


		#endregion Public Methods
	}
}
