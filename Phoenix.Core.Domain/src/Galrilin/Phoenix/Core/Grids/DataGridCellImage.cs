/*
 * Holds per-cell layout data that event handlers supply: a four-sided margin object and two
 * event-argument types that carry a column and a row and collect a margin or an image index. Both
 * collected values are write-once, so the first handler to assign one fixes it and later
 * assignments are ignored. The HasBeenSet flags tell the raiser whether any handler answered.
 */
using System;
using Galrilin.Phoenix.Core.Data;

namespace Galrilin.Phoenix.Core.Grids
{
    public class DataGridCellMargin
    {
        private int top;
        private int right;
        private int bottom;
        private int left;

        /// <summary>
        /// The parameterless constructor gives zero on all four sides.
        /// </summary>
        public DataGridCellMargin()
            :this(0, 0, 0, 0)
        {}

        public DataGridCellMargin(int top, int right, int bottom, int left)
        {
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.left = left;
        }

        public int Top
        {
            get { return top; }
            set { top = value; }
        }

        public int Right
        {
            get { return right; }
            set { right = value; }
        }

        public int Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }

        public int Left
        {
            get { return left; }
            set { left = value; }
        }
    }

    public class DataGridCellMarginEventArgs : EventArgs
    {
        bool marginHasBeenSet;
        readonly IColumn column;
        readonly IRow row;
        DataGridCellMargin margin;

        public DataGridCellMarginEventArgs(IColumn column, IRow row)
        {
            this.column = column;
            this.row = row;
        }

        /// <summary>
        /// Returns -1 when the row is null, otherwise the row's own position.
        /// </summary>
        public int RowPosition
        {
			get
			{
				int rowPosition = -1;
				if (row != null)
				{
					rowPosition = row.RowPosition;
				}
				return rowPosition;
			}
        }

        public bool MarginHasBeenSet
        {
            get { return marginHasBeenSet; }
        }

        public IColumn Column
        {
            get { return column; }
        }

        public IRow Row
        {
            get { return row; }
        }

        public DataGridCellMargin Margin
        {
            get { return margin; }
            set
            {
                // Once a margin has been stored, further assignments are dropped, even a null one;
                // until then Margin returns null.
                if(!marginHasBeenSet)
                {
                    margin = value;
                    marginHasBeenSet = true;
                }
            }
        }
    }

    public class DataGridCellImageEventArgs : EventArgs
    {
        bool imageHasBeenSet;
		readonly WorksheetCell cell;
        readonly IColumn column;
        readonly IRow row;
        /// <summary>
        /// -1 is the value returned when no handler has set an image index.
        /// </summary>
        int imageIndex = -1;

        public DataGridCellImageEventArgs(IColumn column, IRow row)
        {
			this.column = column;
			this.row = row;
        }

        /// <summary>
        /// Checks the cell first, then the row, and returns -1 when both are null.
        /// </summary>
        public int RowPosition
        {
			get
			{
				int rowPosition = -1;
				if (cell != null)
				{
					rowPosition = cell.Row.RowPosition;
				}
				else if (row != null)
				{
					rowPosition = row.RowPosition;
				}
				return rowPosition;
			}
        }

        public bool ImageHasBeenSet
        {
            get { return imageHasBeenSet; }
        }

        public IColumn Column
        {
            get { return column; }
        }

        public IRow Row
        {
            get { return row; }
        }

        public int ImageIndex
        {
            get { return imageIndex; }
            set
            {
                // Write-once like the margin: setting 3 and then 5 leaves ImageIndex at 3 and
                // ImageHasBeenSet true.
                if(!imageHasBeenSet)
                {
                    imageIndex = value;
                    imageHasBeenSet = true;
                }
            }
        }
    }
}
