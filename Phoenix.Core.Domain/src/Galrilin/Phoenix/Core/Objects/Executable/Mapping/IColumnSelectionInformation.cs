/*
 * Result of resolving column names: a name and id, plus the column information rule that selected
 * it.
 */
namespace Galrilin.Phoenix.Core.Objects.Executable.Mapping {
    using System;

    public interface IColumnSelectionInformation {
        string ColumnName { get; }

        Guid ColumnId { get; }

        IColumnInformation ColumnInformationRuleUsed { get; }
    }
}
