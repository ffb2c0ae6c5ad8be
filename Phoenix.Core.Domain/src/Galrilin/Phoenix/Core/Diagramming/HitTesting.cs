using System;

namespace Galrilin.Phoenix.Core.Diagramming
{
	/// <summary>
	/// Enum representing the position of a resize rectangle on a 
	/// Diagram Object.
	/// </summary>
	[Flags]
    public enum ResizeRectanglePosition
	{
		/// <summary>
		/// Represents no position for a resize rectangle.
		/// </summary>
		None = 0,
		/// <summary>
		/// Represents the Top side of the bounding rectangle associated with the 
		/// Diagram Object.
		/// </summary>
		Top = 1,
		/// <summary>
		/// Represents the Bottom side of the bounding rectangle associated with the 
		/// Diagram Object.
		/// </summary>
		Bottom = 2,
		/// <summary>
		/// Represents the Right side of the bounding rectangle associated with the 
		/// Diagram Object.
		/// </summary>
		Right = 4,
		/// <summary>
		/// Represents the left side of the bounding rectangle associated with the 
		/// Diagram Object.
		/// </summary>
		Left = 8,
		/// <summary>
		/// Represents the top left corner of the bounding rectangle associated with the 
		/// Diagram Object.
		/// </summary>
		TopLeft = 16,
		/// <summary>
		/// Represents the top right corner of the bounding rectangle associated with the 
		/// Diagram Object.
		/// </summary>
		TopRight = 32,
		/// <summary>
		/// Represents the bottom left corner of the bounding rectangle associated with the 
		/// Diagram Object.
		/// </summary>
		BottomLeft = 64,
		/// <summary>
		/// Represents the bottom right corner of the bounding rectangle associated with the 
		/// Diagram Object.
		/// </summary>
		BottomRight = 128,
		/// <summary>
		/// Represents all possible resize rectangle position types.
		/// </summary>
		All = 255
	}

	/// <summary>
	/// Enum representing the type of the mouse double-click location on a 
	/// Diagram Object.
	/// </summary>
    public enum SelectedObjectClickType
	{
		/// <summary>
		/// Represents no click position.
		/// </summary>
		None = 0,
		/// <summary>
		/// Represents a move click of the mouse.
		/// </summary>
		Move = 1,

		/// <summary>
		/// Represents a resize from the top position click.
		/// </summary>
		ResizeTop = 2,

		/// <summary>
		/// Represents a resize from the bottom position click.
		/// </summary>
		ResizeBottom = 3,

		/// <summary>
		/// Represents a resize from the left position click.
		/// </summary>
		ResizeLeft = 4,

		/// <summary>
		/// Represents a resize from the right position click.
		/// </summary>
		ResizeRight = 5,

		/// <summary>
		/// Represents a resize from the top left position click.
		/// </summary>
		ResizeTopLeft = 6,

		/// <summary>
		/// Represents a resize from the top right position click.
		/// </summary>
		ResizeTopRight = 7,

		/// <summary>
		/// Represents a resize from the bottom left position click.
		/// </summary>
		ResizeBottomLeft = 8,

		/// <summary>
		/// Represents a resize from the bottom right position click.
		/// </summary>
		ResizeBottomRight = 9
	}
}
