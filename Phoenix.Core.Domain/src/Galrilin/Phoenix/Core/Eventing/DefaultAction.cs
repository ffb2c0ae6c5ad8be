using System;
using System.Windows.Forms;


namespace Galrilin.Phoenix.Core.Eventing
{
	/// <summary>
	/// A default implementation of desktop shell platform actions.
	/// </summary>
	public class DefaultAction : IAction
	{
		#region Private Member Variables.


		private string name;
		private string text;
		private bool enabled;
		private bool visible;
		private int imageIndex;
		private ImageList imageList;
		private EventHandler action;


		#endregion Private Member Variables.


		#region Events.


		public event EventHandler ActionChanged;


		public event EventHandler TextChanged;


		public event EventHandler EnabledChanged;


		public event EventHandler VisibleChanged;


		public event EventHandler ImageIndexChanged;


		public event EventHandler ImageListChanged;


		#endregion


		#region Construction.


		/// <summary>
		/// Contructor.
		/// </summary>
		public DefaultAction(string name) : this(name, string.Empty)
		{
		}


		/// <summary>
		/// Constructor.
		/// </summary>
		public DefaultAction(string name, string text)
		{
			// New actions start enabled and visible, with no image (index -1) and no handler.
			this.name = name;
			this.text = text;
			this.enabled = true;
			this.visible = true;
			this.imageIndex = -1;
			this.imageList = null;
			this.action = null;
		}


		#endregion Construction.


		#region Properties.


		public EventHandler Action
		{
			get { return action; }

			set
			{
				// Change events fire only when the value actually changes; assigning the same
				// value is silent.
				if (action != value)
				{
					action = value;
					ActionChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}


		/// <summary>
		/// Gets or sets whether (if true) this action can be initiated /selected by the user
		/// by clicking a command bar button or selecting a menu item, or simply via 
		/// keyboard shortcut, if any.
		/// </summary>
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


		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					TextChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}


		public int ImageIndex
		{
			get { return imageIndex; }
			set
			{
				if (imageIndex != value)
				{
					imageIndex = value;
					ImageIndexChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}


		public ImageList ImageList
		{
			get { return imageList; }
			set
			{
				if (imageList != value)
				{
					imageList = value;
					ImageListChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}


		/// <summary>
		/// Gets the name of this action.
		/// </summary>
		public string Name
		{
			get { return name; }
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


		#endregion
	}
}
