#region Namespaces
using System;
using Galrilin.Phoenix.Core.Data;

#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// Subscribers to the event decide which rows are hidden.
	/// </summary>
	public interface IDataGridRowVisibilityProvider
	{
		#region Public properties
		/// <summary>
		/// Retrieves visibility state for all rows of data behind the grid.
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		bool GetVisibilityForRow(IRow row);

		#endregion
		#region Public methods
		/// <summary>
		/// Shows every row again.
		/// </summary>
		void UnhideAllRows();

		/// <summary>
		/// This event allows subscribers to determine which rows in the grid are visible and which are not
		/// </summary>
		event EventHandler<DataGridRowVisibilityEventArgs> DataGridRowVisibilityHandler;
		#endregion
	}
}
