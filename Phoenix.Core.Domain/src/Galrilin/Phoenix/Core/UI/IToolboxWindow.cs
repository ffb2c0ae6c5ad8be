/*
 * Contract for a tool window identified by a Guid that hosts one WinForms Control. It has Show,
 * Hide and Close calls and raises events for caption, visibility, closing and activation changes.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace Galrilin.Phoenix.Core.UI
{
	public interface IToolboxWindow : IDisposable
	{
		Guid Id { get; }
		void Hide();
		void Show();
		void Close();
		bool Available { get; }
		bool Visible { get; }
		string Caption { get; set; }
		Control Control { get; set; }
		event EventHandler CaptionChanged;
		event EventHandler VisibleChanged;
		event EventHandler WindowClosed;
		event EventHandler WindowActivated;
		event EventHandler WindowDeactivated;
	}
}
