using System;
using System.Drawing;

using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Eventing;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Interface that exposes the management diagram objects and rendering into a canvas area.
	/// </summary>
	public interface IWhiteboard
	{
		/// <summary>
		/// Gets or sets the a context menu displayed whenever a I<see cref="T:DiagramObject"/> is 
		/// right-clicked.
		/// </summary>
		IMenu DiagramObjectPopupMenu { get; set;  }

		/// <summary>
		/// Gets or sets the a context menu displayed whenever a I<see cref="T:Connector"/> is 
		/// right-clicked.
		/// </summary>
		IMenu ConnectorObjectPopupMenu { get; set; }

		///<summary>
		/// Horizontal and vertical grid unit spacing.
		///</summary>
		Size GridSize { get; set; }

		///<summary>
		/// Snaps new objects to the grid.
		///</summary>
		bool SnapToGrid { get; set; }

		///<summary>
		/// Hides or displays the grid.
		///</summary>
		bool ViewGrid { get; set; }

		/// <summary>
		/// The raised when a <see cref="DiagramObject">diagram object</see> 
		/// has been selected or unselected.  Use the <see cref="SelectedObjectChanged.SelectedDiagramObject"/> 
		/// object of the <see cref="DiagramObjectEventArgs">event arguments</see> 
		/// to determine which diagram object has been selected or unselected.
		/// </summary>
		/// <remarks>
		/// If SelectedDiagramObject is null, this indicates that there is no selected diagram object.
		/// </remarks>
		event EventHandler<DiagramObjectEventArgs> SelectedObjectChanged;

		/// <summary>
		/// The raised when a <see cref="Connector">connector</see> has been 
		/// double-clicked on the whiteboard.    Use the <see cref="DiagramObjectDoubleClicked.Connector"/> 
		/// object of the <see cref="ConnectorEventArgs">event arguments</see> to 
		/// determine which connector has been double-clicked.
		/// </summary>
		event EventHandler<ConnectorEventArgs> ConnectorDoubleClicked;

		/// <summary>
		/// The event raised when a <see cref="DiagramObject">diagram object</see> has been 
		/// double-clicked on the whiteboard.    Use the <see cref="DiagramObjectDoubleClicked.DiagramObject"/> 
		/// object of the <see cref="DiagramObjectEventArgs">event arguments</see> to determine which diagram 
		/// object has been double-clicked.
		/// </summary>
		event EventHandler<DiagramObjectEventArgs> DiagramObjectDoubleClicked;

		/// <summary>
		/// The event raised when the whitespace (e.g. no diagram objects) of the whiteboard is 
		/// right-clicked.
		/// </summary>
		event EventHandler<ContextMenuEventArgs> WhitespaceContextMenuCreating;

		/// <summary>
		/// Gets an image of the whiteboard snapshot.
		/// </summary>
		Image GetAsImage();

		/// <summary>
		/// Displays the Properties Dialog Form.
		/// </summary>
		void DisplayPropertiesDialog( DiagramObject diagramObject );

		/// <summary>
		/// Displays the Properties Dialog Form.
		/// </summary>
		void DisplayPropertiesDialog( Connector connector );

		/// <summary>
		/// Snaps a <see cref="DiagramObject"/> to the basis of the current grid.
		/// </summary>
		/// <remarks>
		/// This should be called whenever a diagram object is 
		/// moved or resized.  If the grid is floating, this method 
		/// undergoes any necessary calculations to create the new 
		/// grid.
		/// </remarks>
		void AlignToGrid( DiagramObject diagramObject );

	}

	#region InvalidateControlDelegate

	/// <summary>
	/// Matches a call that takes the control to invalidate and whether to force a redraw. As a
	/// delegate type it can be handed to Control.Invoke or BeginInvoke, which run it on the thread
	/// that owns the control's handle, so a redraw asked for from another thread reaches the
	/// control safely.
	/// </summary>
	internal delegate void InvalidateControlDelegate( System.Windows.Forms.Control control, bool forceRedraw );

	#endregion
	
	#region InvalidateDelegate

	/// <summary>
	/// Parameterless counterpart of InvalidateControlDelegate. Control.Invoke and BeginInvoke
	/// accept any delegate, and a method with no arguments fits this type, so it can be queued onto
	/// the control's own thread without wrapping it in a lambda or building an argument array.
	/// </summary>
	internal delegate void InvalidateDelegate();

	#endregion
}
