using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Galrilin.Phoenix.Core.Eventing
{
	#region IAction

	/// <summary>
	/// A command kept apart from any one control: menu items or buttons can share it and follow the
	/// change events below to stay in step.
	/// </summary>
	public interface IAction
	{
		/// <summary>
		/// Called on execution of the action.
		/// </summary>
        EventHandler Action { get; set; }
		/// <summary>
		/// Indicates if the action is enabled.  Enabled actions are
		/// triggered when certain events occur.
		/// </summary>
		bool Enabled { get; set; }
		/// <summary>
		/// Text display for the action.
		/// </summary>
		string Text { get; set; }
		/// <summary>
		/// Reference to an image index associated with the ImageList.
		/// </summary>
		int ImageIndex { get; set; }
		/// <summary>
		/// List of images for ImageIndex.
		/// </summary>
		ImageList ImageList { get; set; }
		/// <summary>
		/// Unique name or ID for this action.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Indicates if the action is visible.
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		/// Each property has its own change event, so bound controls refresh only the part that
		/// changed.
		/// </summary>
		event EventHandler ActionChanged;
		event EventHandler TextChanged;
		event EventHandler EnabledChanged;
		event EventHandler VisibleChanged;
		event EventHandler ImageIndexChanged;
		event EventHandler ImageListChanged;
	}
	#endregion
}
