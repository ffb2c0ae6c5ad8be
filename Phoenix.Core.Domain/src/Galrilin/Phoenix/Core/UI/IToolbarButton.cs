/*
 * Contract for a toolbar button that can be checked, grouped by OptionGroup, and given a menu,
 * shortcut and click handler. It can be cloned and attached to a WinForms ToolStrip, and
 * ParentToolbar links it back to its IToolbar.
 */
#region

using System;
using System.Windows.Forms;

#endregion

namespace Galrilin.Phoenix.Core.UI
{
	public interface IToolbarButton : IDisposable
	{
		string Id { get; }
		string Name { get; set; }
		string Text { get; set; }
		int ImageId { get; set; }
		int MergeOrder { get; set; }
		IMenu Menu { get; set; }
		bool Enabled { get; set; }
		bool Visible { get; set; }
		bool Checked { get; set; }
		bool DisplayText { get; set; }
		string Tooltip { get; set; }
		string OptionGroup { get; set; }
		bool RequiresSeparator { get; set; }
		EventHandler ClickEvent { get; set; }
		IToolbar ParentToolbar { get; set; }
		IToolbarButton Clone();
		Keys Shortcut { get; set; }
		Form Owner { get; }
		void AttachMenu();
		void AttachToToolbar(ToolStrip bar);
	}
}
