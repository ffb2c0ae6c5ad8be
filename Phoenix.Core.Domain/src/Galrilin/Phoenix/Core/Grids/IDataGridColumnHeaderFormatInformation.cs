#region Namespaces

using System.Drawing;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// Header colors are kept apart from the body colors in IDataGridColumnFormatInformation.
	/// </summary>
	public interface IDataGridColumnHeaderFormatInformation
	{
		#region Public properties

		/// <summary>
		/// Gets or sets the color of the background in the header part of the column.
		/// </summary>
		Color HeaderBackColor { get; set; }

		/// <summary>
		/// Gets or sets the color of the text in the header part of the column.
		/// </summary>
		Color HeaderFontColor { get; set; }

		#endregion Public properties
	}
}
