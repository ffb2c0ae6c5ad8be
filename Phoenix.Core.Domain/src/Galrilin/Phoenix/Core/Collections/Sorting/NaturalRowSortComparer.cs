using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galrilin.Phoenix.Core.Data;

namespace Galrilin.Phoenix.Core.Collections.Sorting
{
    /// <summary>
    /// Sorts worksheet rows by the named columns in list order. The first column that differs
    /// decides the result. Rows that tie on every column keep their current worksheet order.
    /// </summary>
    public class NaturalRowSortComparer : IComparer<IRow>, IComparer
    {
        NaturalSortComparer naturalSorter = new NaturalSortComparer();

        List<RowSortColumnArgument> columns = new List<RowSortColumnArgument>();

        public NaturalRowSortComparer()
        {
        }

        public int Compare(IRow x, IRow y)
        {
            int result = 0;

            // Iterate through the sort columns in order, and compare
            // the cells of each sort column for the two rows (x and
            // y). At the first cell comparison that has a compare-to
            // result != 0, exit the loop (break) and return the result;
            //
            for (int i = 0; i < columns.Count; i++)
            {
                // Get a reference to the RowSortColumnInfo 
                // object for the ith sort column.
                //
                RowSortColumnArgument info = columns[i];

                // Get a reference to the (first) column with the 
                // sort column's name
                IColumn xColumn = x.Worksheet.GetColumn(info.ColumnName);
                // Columns are looked up by name in each row's own worksheet, so the two rows may
                // come from different worksheets.
                IColumn yColumn = y.Worksheet.GetColumn(info.ColumnName);

                // Check for null column references (if column not found
                // GetColumn(columnName) will return null).
                // If this occurs, DO NOT CONTINUE sorting, but leave the
                // rows in their *current order.
                // The *current order may be because the table has already
                // been sorted (so we're re-sorting the sorted data, 
                // essentially) or the rows are in their initial arrangement.
                //
                if (xColumn == null)
                {
                    // Returning here skips the position tie-break below. If a sort column is
                    // missing, every pair compares as equal.
                    return 0;
                }

                if (yColumn == null)
                {
                    return 0;
                }

                // Each sort column carries its own direction, so the shared comparer is set again
                // before every cell comparison.
                naturalSorter.SortDirection = info.SortDirection;
                result = naturalSorter.Compare(x[xColumn], y[yColumn]);

                if (result != 0)
                {
                    break;
                }

            }

            // If the rows are equal by all sort columns, keep them in
            // their current positions within the worksheet.
            if (result == 0)
            {
                // Breaking ties by row position keeps equal rows in their original order, which an
                // unstable sort would not do by itself. With an empty column list, rows are
                // ordered by position alone.
                return x.Worksheet.GetPositionOfRow(x, false).CompareTo(y.Worksheet.GetPositionOfRow(y, false));
            }

            return result;
        }

        public int Compare(object x, object y)
        {
            return this.Compare(x as IRow, y as IRow);
        }

        public List<RowSortColumnArgument> Columns
        {
            get { return columns; }
            // Never null, so Compare and ToString can always iterate the list.
            set { columns = value ?? new List<RowSortColumnArgument>(); }
        }

        /// <summary>
        /// Produces text such as "Name Ascending, Age Descending".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }

                sb.Append(columns[i].ColumnName);
                sb.Append(" ");
                sb.Append(columns[i].SortDirection.ToString());
            }

            return sb.ToString();
        }
    }
}
