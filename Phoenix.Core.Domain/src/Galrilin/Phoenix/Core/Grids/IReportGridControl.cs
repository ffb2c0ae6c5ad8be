#region Namespaces
using System;
using System.Windows.Forms;
#endregion

namespace Galrilin.Phoenix.Core.Grids
{
	/// <summary>
	/// Shows an IReportGrid in a WinForms control.
	/// </summary>
	public interface IReportGridControl : IDisposable
	{
		#region Public properties
		/// <summary>
		/// Gets or sets the report grid object, which is persitable.
		/// </summary>
		IReportGrid Grid { get; set; }
		/// <summary>
		/// Gets the control that allows the user to view a report grid.
		/// </summary>
		Control Control { get; }
		#endregion
	}
}
