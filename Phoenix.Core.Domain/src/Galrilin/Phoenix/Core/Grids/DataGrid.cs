/*
 * Defines the event-argument types raised around a data grid and its sheets: cell clicks,
 * double-clicks and values, row selection and visibility, column headers and groups, toolbar
 * updates, editing and focus moves. Most are plain carriers filled by the constructor. A few hold
 * a value that a handler writes and the raiser reads back after the event, such as the cancel
 * flags, the display value and the row visibility.
 */
using System;
using System.Windows.Forms;
using Galrilin.Phoenix.Core.Data;
using Galrilin.Phoenix.Core.Grids.ColumnTypes;
using Galrilin.Phoenix.Core.Logging;
using Galrilin.Phoenix.Core.UI;
using Galrilin.Phoenix.Core.Utils;

namespace Galrilin.Phoenix.Core.Grids
{
    /// <summary>
    /// Provides data for a cancelable request to move the focus to the next control on the form.
    /// </summary>
    public class GridSelectNextControlInFormEventArgs : System.ComponentModel.CancelEventArgs
    {
        private bool forward;

        /// <summary>
        /// Constructs an instance of the GridSelectNextControlInFormEventArgs class.
        /// </summary>
        /// <param name="forward">true to indicate forward tabbing, false to indicate backward tabbing.</param>
        public GridSelectNextControlInFormEventArgs(bool forward)
        {
            this.forward = forward;
        }

        /// <summary>
        /// Gets a value indicating whether forward tabbing was used.
        /// </summary>
        public bool Forward
        {
            get { return this.forward; }
        }

    }

	/// <summary>
	/// Cancel is this class's own field, not one inherited from CancelEventArgs, and it starts as
	/// false.
	/// </summary>
	public class ActiveDataSheetChangingEventArgs : DataSheetEventArgs
	{
		bool cancel;

		public ActiveDataSheetChangingEventArgs(IDataGridSheet sheet) : base(sheet)
		{
		}

		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}
	}

	public class ColumnHeaderClickedEventArgs
	{
		private int columnIndex;
		private string dataColumnName;

		public ColumnHeaderClickedEventArgs(int columnIndex, string dataColumnName)
		{
			this.columnIndex = columnIndex;
			this.dataColumnName = dataColumnName;
		}

		public int ColumnIndex
		{
			get { return this.columnIndex; }
		}

		public string DataColumnName
		{
			get { return this.dataColumnName; }
		}
	}

	public class DataGridCellEditingEventArgs : EventArgs
	{
		/// <summary>
		/// Starts false and changes only when a handler assigns CancelEdit.
		/// </summary>
		private bool cancelEdit = false; 

		public DataGridCellEditingEventArgs()
		{
		}

		public bool CancelEdit
		{
			get { return cancelEdit; }
			set
			{
				if (cancelEdit != value)
				{
					cancelEdit  = value;
				}
			}
		}
	}

	public class DataGridColumnGroupChangedEventArgs : EventArgs
	{
		private readonly IDataGridColumn column;
		private readonly IDataGridColumnGroup oldDataGridColumnGroup;

		public DataGridColumnGroupChangedEventArgs(IDataGridColumn column, IDataGridColumnGroup oldDataGridColumnGroup)
		{
			this.column = column;
			this.oldDataGridColumnGroup = oldDataGridColumnGroup;
		}

		public IDataGridColumn Column
		{
			get { return column; }
		}

		/// <summary>
		/// Read from the column on every access, so it gives the column's group at read time.
		/// OldDataGridColumnGroup, by contrast, is the value captured when these arguments were
		/// built.
		/// </summary>
		public IDataGridColumnGroup DataGridColumnGroup
		{
			get { return column.DataGridColumnGroup; }
		}

		public IDataGridColumnGroup OldDataGridColumnGroup
		{
			get { return oldDataGridColumnGroup; }
		}
	}

	public class DataSheetEventArgs : EventArgs
	{
		private IDataGridSheet sheet;

		public DataSheetEventArgs(IDataGridSheet sheet)
		{
			this.sheet = sheet;
		}

		public IDataGridSheet Sheet
		{
			get { return this.sheet; }
		}
	}

	public class GridCellClickedEventArgs : GridCellEventArgs
	{
		public GridCellClickedEventArgs(int row, int column)
			: base(row, column)
		{ 
		}
	}

	public class GridRowSelectedEventArgs : EventArgs
	{
		IRow row;

		public GridRowSelectedEventArgs(IRow row)
		{
			this.row = row;
		}

		public IRow Row
		{
			get{return row;}
		}
	}

	public class DataGridRowVisibilityEventArgs : EventArgs
	{
		bool visibilityHasBeenSet;
		IRow row;
		/// <summary>
		/// Defaults to true, so a row counts as visible when no handler assigns Visible.
		/// </summary>
		bool visible = true;

		public DataGridRowVisibilityEventArgs(IRow row)
		{
			this.row = row;
		}

		public bool VisibilityHasBeenSet
		{
			get { return this.visibilityHasBeenSet; }
		}

		public IRow Row
		{
			get { return this.row; }
		}

		public bool Visible
		{
			get { return this.visible; }
			set
			{
				// Only the first assignment counts. If one handler sets false and a later one sets
				// true, Visible stays false and VisibilityHasBeenSet stays true.
				if (!this.visibilityHasBeenSet)
				{
					this.visible = value;
					this.visibilityHasBeenSet = true;
				}
			}
		}
	}

	public class GridCellEventArgs : EventArgs
	{
		private int row;
		private int column;

		public GridCellEventArgs(int row, int column)
		{
			this.row = row;
			this.column = column;
		}

		public int Row
		{
			get { return this.row; }
		}

		public int Column
		{
			get { return this.column; }
		}
	}

	public class GridCellValueEventArgs : GridCellEventArgs
	{
		private object value;
		private string displayValue;

		public GridCellValueEventArgs(int row, int column, object value)
			: base(row, column)
		{
			this.value = value;
		}

		public object Value
		{
			get { return value; }
		}

		/// <summary>
		/// DisplayValue starts null and, unlike the write-once values in these types, each
		/// assignment replaces the previous one, so the last handler to set it wins; Value itself
		/// is fixed at construction.
		/// </summary>
		public string DisplayValue
		{
			get { return displayValue; }
			set
			{
				if (value != displayValue)
				{
					displayValue = value;
				}
			}
		}
	}

	public class GridToolbarUpdateEventArgs : EventArgs
	{
		public GridToolbarUpdateEventArgs(IEditMenuDelegate @delegate)
		{
			EditMenuDelegate = @delegate;
		}

		/// <summary>
		/// The setter is private, so handlers can read the delegate but cannot swap it.
		/// </summary>
		public IEditMenuDelegate EditMenuDelegate { get; private set; }

	}

	public class GridCellDoubleClickedEventArgs : GridCellEventArgs
	{
		public GridCellDoubleClickedEventArgs(int row, int column)
			: base(row, column)
		{
		}
	}
}
