#region Namespaces

using System;
using System.Drawing;
using Galrilin.Phoenix.Core.Types;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// Values set here apply only to cells that have no value of their own.
	/// </summary>
	public interface IDataGridColumnFormatInformation : IDisposable
	{
		#region Public properties

		/// <summary>
		/// 	Gets/Sets the BackColor of the Column.  Only cells in the
		/// 	column that do not have their own values for this property set
		/// 	will paint this column.
		/// </summary>
		Color BackColor { get; set; }

		/// <summary>
		/// 	Gets/sets the BorderColor of the Column.  Only cells in the
		/// 	column that do not have their own values for this property set
		/// 	will paint this column.
		/// </summary>
		Color BorderColor { get; set; }

		/// <summary>
		/// 	Gets/sets the BorderWidth of the Column.  Only cells in the
		/// 	column that do not have their own values for this property set
		/// 	will paint this column.
		/// </summary>
		int BorderWidth { get; set; }

		/// <summary>
		/// Gets/sets the caption of the column that is displayed for the entire duration
		/// of the column.
		/// </summary>
		ResourceString Caption { get; set; }

		/// <summary>
		/// 	Gets/Sets the default width of the Column.
		/// </summary>
		int Width { get; set; }

		/// <summary>
		/// If True, the Column will auto-size itself to fit its largest cell's data.
		/// If False, the Column will attempt to be exactly the same width as the MinimumWidth property.
		/// 	- This is a nullable type... if value is NULL, then whatever settings on the main grid
		/// 		should be adhered to.
		/// </summary>
		bool? AutoFitWidthToData { get; set; }

		/// <summary>
		/// Gets/Sets the minimum width to which users can resize the column.
		/// </summary>
		int MinimumWidth { get; set; }
		
		/// <summary>
		/// Gets/Sets the maximum width to which users can resize the column.
		/// </summary>
		int MaximumWidth { get; set; }

		/// <summary>
		/// Gets/Sets the font of the column.  Only cells in this column that do not
		/// have their own font set will use this column's font property.
		/// </summary>
		Font Font { get; set; }

		/// <summary>
		/// Gets/Sets the font color of the column.  Only cells in this column that
		/// do not have their own font color set will use this column's font color property.
		/// </summary>
		Color FontColor	{ get; set; }

		/// <summary>
		/// 	Indicates whether or not the user can see this column.
		/// 	This is accomplished by setting the column's Width property to zero.  When
		/// 	set back to true, the width will be set back to what it was before.
		/// </summary>
		bool Visible { get; set; }

		/// <summary>
		///  Gets or sets the horizontal alignment of the column. (Should be applied to
		/// all cells).
		/// </summary>
		ColumnHorizontalAlignment HorizontalAlignment { get; set; }

		#endregion

		#region Public methods

		/// <summary>
		/// Sets the column's width to exactly fit its caption.
		/// </summary>
		void SetWidthToFitCaption();

		#endregion
	}
}
