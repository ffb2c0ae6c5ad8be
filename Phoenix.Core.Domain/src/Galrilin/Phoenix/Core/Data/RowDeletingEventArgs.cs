/*
 * Event data raised before a row is deleted. It exposes a settable Row and a Cancel flag, which
 * starts false, for handlers to request stopping the deletion.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Galrilin.Phoenix.Core.Data
{
	[SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
	public class RowDeletingEventArgs : EventArgs
	{
		private IRow row;
		private bool cancel;

		public RowDeletingEventArgs(IRow row)
		{
			this.row = row;
		}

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
