/*
 * Event data raised before a row changes. Handlers may replace the row or set Cancel, which starts
 * false, to ask that the change not proceed.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Galrilin.Phoenix.Core.Data
{
	[SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
	public class RowChangingEventArgs : EventArgs
	{
		#region Fields

		private IRow row;
		private bool cancel;

		#endregion

		#region Constructors

		public RowChangingEventArgs(IRow row)
		{
			this.row = row;
		}
		#endregion

		#region Properties
		public IRow Row
		{
			get => (row);
			set => (row) = (value);
		}

		public bool Cancel
		{
			get => cancel;
			set => cancel = value;
		}
		#endregion
	}
}
