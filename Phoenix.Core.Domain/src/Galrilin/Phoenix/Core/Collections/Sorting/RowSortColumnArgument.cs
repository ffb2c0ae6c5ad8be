/*
 * Holds one sort key for row sorting: a column name, which is never null because null becomes
 * empty, and a direction.
 */
namespace Galrilin.Phoenix.Core.Collections.Sorting
{
    public class RowSortColumnArgument
    {
        /// <summary>
        /// The parameterless constructor leaves this at the enum's zero value; the one-argument
        /// constructor sets Ascending instead.
        /// </summary>
        SortDirection direction;
        string columnName = string.Empty;

        public RowSortColumnArgument() { }

        public RowSortColumnArgument(string columnName)
            : this(columnName, SortDirection.Ascending) { }

        public RowSortColumnArgument(string columnName, SortDirection direction)
        {
            this.columnName = columnName ?? string.Empty;
            this.direction = direction;
        }

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value ?? string.Empty; }
        }

        public SortDirection SortDirection
        {
            get { return direction; }
            set { direction = value; }
        }
    }
}
