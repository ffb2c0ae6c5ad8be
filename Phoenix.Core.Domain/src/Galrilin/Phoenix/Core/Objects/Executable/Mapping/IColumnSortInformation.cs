/*
 * Pairs a column name with a sort direction; the Resolve sort methods return these.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using Galrilin.Phoenix.Core.Collections;

    public interface IColumnSortInformation {
        string ColumnName { get; }

        SortDirection Direction { get; }
    }
}
