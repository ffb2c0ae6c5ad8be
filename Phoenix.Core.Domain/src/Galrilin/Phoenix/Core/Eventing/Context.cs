/*
 * Holds a named pair of enabled and visible flags, both true at start, and raises a change event
 * only when a value actually flips. Its own action collection is built bound to it, so every
 * action added later takes the context's current state and follows each later change.
 */
using System;


namespace Galrilin.Phoenix.Core.Eventing
{
	public class Context : IContext
	{
		#region Private Member Variables.


		private bool enabled;
		private bool visible;
		private string name;
		private ActionCollection actions;


		#endregion Private Member Variables.


		#region Events.


		public event EventHandler VisibleChanged;


		public event EventHandler EnabledChanged;


		#endregion


		#region Construction.


		/// <summary>
		/// Constructor.
		/// </summary>
		public Context(string name)
		{
			this.name = name;
			this.visible = true;
			this.enabled = true;

			// Passing this subscribes the collection to both change events, which keeps its
			// actions in step.
			actions = new ActionCollection(this);
		}


		#endregion Construction.


		#region Properties.


		public string Name
		{
			get { return name; }
		}


		public ActionCollection Actions
		{
			get { return actions; }
		}


		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (enabled != value)
				{
					enabled = value;
					EnabledChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}


		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible != value)
				{
					visible = value;
					VisibleChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}


		#endregion Properties.
	}
}
