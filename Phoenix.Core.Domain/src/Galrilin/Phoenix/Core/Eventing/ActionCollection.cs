using System;
using System.Collections;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// Provides a collection of IAction objects, which are controls within the Phoenix shell 
	/// which are used to initiate behavior (commands) in the user interface and are exposed
	/// as buttons, menu items, and keyboard shortcuts.
	/// </summary>
	public class ActionCollection : CollectionBase
	{
		#region Private Member Variables.


		/// <summary>
		/// When set, the context's Enabled and Visible are pushed onto every action here.
		/// </summary>
		private IContext context;


		#endregion Private Member Variables.


		#region Construction.


		/// <summary>
		/// Default constructor.
		/// </summary>
		public ActionCollection()
		{
		}


		/// <summary>
		/// Constructor.
		/// </summary>
		public ActionCollection(IContext context)
		{
			setContext(context);
		}


		#endregion Construction.


		#region Properties.


		public IContext Context
		{
			get { return context; }
			set { setContext(value); }
		}


		public IAction this[int index]
		{
			get { return (IAction)List[index]; }
			set { List[index] = value; }
		}


		#endregion


		#region Methods.


		public int Add(IAction value)
		{
			return List.Add(value);
		}


		public int IndexOf(IAction value)
		{
			return List.IndexOf(value);
		}


		public void Insert(int index, IAction value)
		{
			List.Insert(index, value);
		}


		public void Remove(IAction value)
		{
			List.Remove(value);
		}


		public bool Contains(IAction value)
		{
			return List.Contains(value);
		}


		#endregion


		#region Protected Methods.


		/// <summary>
		/// New and replaced actions take the current context state at once.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			IAction action = (IAction)value;
			setActionProperties(action);
		}


		protected override void OnRemove(int index, object value)
		{
		}


		protected override void OnSet(int index, object oldValue, object newValue)
		{
			IAction action = (IAction)newValue;
			setActionProperties(action);
		}


		protected override void OnValidate(object value)
		{
		}


		#endregion Protected Methods.


		#region Private Member Methods.


		/// <summary>
		/// Copies the context state to every action, overwriting values set on the actions
		/// themselves.
		/// </summary>
		private void contextEnabledChanged(object sender, EventArgs e)
		{
			// update all the actions
			foreach (IAction action in List)
				action.Enabled = context.Enabled;
		}


		private void contextVisibleChanged(object sender, EventArgs e)
		{
			// update all the actions
			foreach (IAction action in List)
				action.Visible = context.Visible;
		}


		/// <summary>
		/// Unhooks from the old context before hooking the new one, so handlers never fire twice;
		/// with null, actions keep their last values.
		/// </summary>
		private void setContext(IContext context)
		{
			// unhook from the current context, if any
			if (this.context != null)
			{
				this.context.EnabledChanged -= contextEnabledChanged;
				this.context.VisibleChanged -= contextVisibleChanged;
			}
			this.context = context;

			foreach (IAction action in List)
				setActionProperties(action);

			// hook up to the new context, if any
			if (this.context != null)
			{
				this.context.EnabledChanged += contextEnabledChanged;
				this.context.VisibleChanged += contextVisibleChanged;
			}
		}


		/// <summary>
		/// Null actions and a null context are skipped.
		/// </summary>
		private void setActionProperties(IAction action)
		{
			// set visibility / enabled properties
			if (action != null && context != null)
			{
				action.Enabled = context.Enabled;
				action.Visible = context.Visible;
			}
		}


		#endregion
	}
}
