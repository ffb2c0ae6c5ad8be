/*
 * Carries an array of strings together with a selected row index and column index as event data;
 * the constructor sets all three, and each can be replaced afterwards through its setter.
 */
using System;

namespace Galrilin.Phoenix.Core.Grids.ColumnTypes
{
	public class FilterItemsEventArgs : EventArgs
	{
		string[] data;
		int selectedRowIndex;
		int selectedColumnIndex;

		public FilterItemsEventArgs(string[] data, int selectedRowIndex, int selectedColumnIndex)
		{
			this.data = data;
			this.selectedRowIndex = selectedRowIndex;
			this.selectedColumnIndex = selectedColumnIndex;
		}

		public string[] Data
		{
			get { return data; }
			set { data = value; }
		}

		public int SelectedRowIndex
		{
			get { return selectedRowIndex; }
			set { selectedRowIndex = value; }
		}

		public int SelectedColumnIndex
		{
			get { return selectedColumnIndex; }
			set { selectedColumnIndex = value; }
		}
	}
}
