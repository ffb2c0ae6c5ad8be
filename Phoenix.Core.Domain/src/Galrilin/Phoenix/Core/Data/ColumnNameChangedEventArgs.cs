/*
 * Event data for a column rename. It carries the renamed column and the name it had before the
 * rename, while the new name is read from the column itself.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Galrilin.Phoenix.Core.Data
{
	[SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Justification = "Prefer to keep with CLR style")]
	public class ColumnNameChangedEventArgs : EventArgs
	{
		#region Fields

		private IColumn column;
		private string oldName;

		#endregion

		#region Constructors

		public ColumnNameChangedEventArgs(IColumn column, string oldName)
		{
			this.column = column;
			this.oldName = oldName;
		}
		#endregion

		#region Properties

		public IColumn Column => (column);

		/// <summary>
		/// Stored exactly as the raiser passed it; it is not checked against the column.
		/// </summary>
		public string OldName => oldName;

		#endregion
	}
}
